// Stand-in for the game server: the account's battle state, the combat that is open (started and
// not yet ended).
using System;
using System.Collections.Generic;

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
