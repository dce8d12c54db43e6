/*
 * Names the four actor stats: health, attack, defense and initiative.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum EActorStatType 
	{
		Health,
		Attack,
		Defense,
		Initiative
	}
}
