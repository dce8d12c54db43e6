// Stand-in for the game server: the adventure map a new account starts with, one world of stages
// per difficulty (Normal, Hard, Infernal as the client numbers them), fought against the balancing's
// actors, nothing won yet.
using ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;

namespace GameServer
{
	public static class Campaign
	{
		public const int DIFFICULTIES = 3;
		public const int STAGES_PER_WORLD = 10;
		public const int ENTER_PRICE = 6;
		public const int STAGE_XP = 50;
		public static readonly int[] ENEMIES = { 2001 };

		public static AdventureModeData Create()
		{
			AdventureModeData lData = new AdventureModeData();
			for (int lDifficulty = 0; lDifficulty < DIFFICULTIES; lDifficulty++)
			{
				AdventureModeWorld lWorld = new AdventureModeWorld { id = 0, starsToUnlock = 0 };
				for (int lStage = 0; lStage < STAGES_PER_WORLD; lStage++)
				{
					AdventureModeStage lEntry = new AdventureModeStage { id = lStage, enterPrice = ENTER_PRICE, totalExp = STAGE_XP, isBoss = lStage == STAGES_PER_WORLD - 1 };
					lEntry.enemiesDefinitionId.AddRange(ENEMIES);
					lWorld.stages.Add(lEntry);
				}
				AdventureModeDifficulty lEntryDifficulty = new AdventureModeDifficulty { id = lDifficulty };
				lEntryDifficulty.worlds.Add(lWorld);
				lData.difficulties.Add(lEntryDifficulty);
			}
			return lData;
		}
	}
}
