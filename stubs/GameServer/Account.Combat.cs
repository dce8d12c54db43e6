// Stand-in for the game server: the account's battle state, the combat that is open (started and
// not yet ended) and the stars won per adventure stage.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The battle started last and not yet ended; null when none is open.</summary>
		public OpenCombat CurrentCombat;

		/// <summary>The best star rating per stage, keyed "difficulty/world/stage"; a won stage has at least one.</summary>
		public readonly Dictionary<string, int> StageStars = new Dictionary<string, int>();

		public static string StageKey(int pDifficulty, int pWorld, int pStage)
		{
			return pDifficulty + "/" + pWorld + "/" + pStage;
		}

		public int GetStageStars(int pDifficulty, int pWorld, int pStage)
		{
			int lStars;
			StageStars.TryGetValue(StageKey(pDifficulty, pWorld, pStage), out lStars);
			return lStars;
		}
	}

	/// <summary>A started battle: its id and seed, and the stage it is fought on.</summary>
	public class OpenCombat
	{
		public Guid CombatId;
		public int RandomSeed;
		public int Difficulty;
		public int WorldId;
		public int StageId;
	}
}
