/*
 * Pairs a challenge with the way it should be displayed: as a bullet, completed or incomplete.
 */
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
	public enum EChallengeDisplayState
	{
		Bullet,
		Completed,
		Incompleted
	}

	public struct ChallengeState
	{
		public ChallengeVO Challenge;
		public EChallengeDisplayState DisplayState;
	}
}
