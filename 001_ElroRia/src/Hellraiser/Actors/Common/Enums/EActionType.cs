/*
 * Tells a standard action apart from a retaliation or an extra attack.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum EActionType 
	{
		Standard,
		Retaliation,
		ExtraAttack
	}
}
