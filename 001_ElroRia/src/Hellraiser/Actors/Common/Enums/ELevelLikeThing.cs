/*
 * Picks which progression track is meant: actor level, upgrade or overpower.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum ELevelLikeThing
	{
		LEVEL,
		UPGRADE,
		OVERPOWER
	}
}
