/*
 * Lists the actor prefab types: combat, adventure, preview and homescreen.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum EActorPrefabType 
	{
		Combat,
		Adventure,
        Preview,
        Homescreen
	}
}
