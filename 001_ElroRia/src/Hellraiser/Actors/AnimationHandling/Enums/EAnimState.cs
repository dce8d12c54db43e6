/*
 * Names the animation states an actor can be in, such as attacks, hits, death and reviving.
 */
namespace ElroRia.Hellraiser.Actors.AnimationHandling.Enums
{
	public enum EAnimState
	{
	    Standard,
	    Critical,
	    Skill1,
	    Skill2,
	    Movement,
	    GotHit,
	    Stun,
	    Win,
	    Death,
	    Idle,
	    Dead,
	    Reviving
	}
}
