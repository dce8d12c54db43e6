/*
 * Names actor events, such as death, status effects or footsteps, with Invalid last.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum EActorEventTrigger
	{
		Death,
		Move,
		Victory,
		BlockDamage,
		LevelUp,
		Blinded,
		Silenced,
		Stunned,
		Frozen,
		Revive,
		GotHit,
		Footsteps,
		Invalid
	}
}
