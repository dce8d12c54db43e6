// Stand-in for the game server: the account's battle state, the combat that is open (started and
// not yet ended).
namespace GameServer
{
	public partial class Account
	{
		/// <summary>The battle started last and not yet ended; null when none is open.</summary>
		public OpenCombat CurrentCombat;

		public static string StageKey(int pDifficulty, int pWorld, int pStage)
		{
			return pDifficulty + "/" + pWorld + "/" + pStage;
		}
	}

	/// <summary>A started battle: the stage it is fought on, and the player XP that its win gives (its waves' actor XP).</summary>
	public class OpenCombat
	{
		public int Difficulty;
		public int WorldId;
		public int StageId;
		public int Xp;
	}
}
