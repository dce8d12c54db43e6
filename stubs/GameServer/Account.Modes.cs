// Stand-in for the game server: an account's state in the modes entered from Home: the adventure map (its stages' stars,
// the collected world rewards), the PvP fighting pit (tier, opponents, ELO) and the season.
// A fresh account starts with the whole map locked but the first stage, two heroes in its first formation, an ELO of
// PVP_START_ELO and the fighting pit's first tier.
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using PvpOpponent = ElroRia.Hellraiser.Net.Generated.PvpCommon.PvpOpponent;
using SeasonRewardNotification = ElroRia.Hellraiser.Net.Generated.Pvp.SeasonRewardNotification;

namespace GameServer
{
	public partial class Account
	{
		public const int HARD_CURRENCY_ID = 2;
		public const int DIFFICULTY_COUNT = 3;
		public const int WORLD_COUNT = 3;
		public const int STAGE_COUNT = 12;
		/// <summary>Every fourth stage is a boss (3, 7, 11), as the map's world node shows their three portraits.</summary>
		public const int STAGES_PER_BOSS = 4;
		public const int STARS_PER_STAGE = 3;
		public const int STAGE_ENTER_PRICE = 6;
		public const int STARS_TO_UNLOCK_PER_WORLD = 12;
		public const int WORLD_REWARD_SOFT_CURRENCY_PER_STAR = 10;
		public const int ENEMY_DEFINITION_ID = 2001;
		/// <summary>The boss an imp too: a knight's strike heals him by all it deals, so a lone knight as strong as the heroes can't be beaten.</summary>
		public const int BOSS_DEFINITION_ID = 2001;
		public const string BOSS_COLLECTORS_ID = "imp";
		public static readonly int[] START_HERO_DEFINITION_IDS = { 1001, 2001 };

		public const int PVP_START_ELO = 1000;
		public const int PVP_ELO_STEP = 25;
		/// <summary>The fighting pit dialog shows five opponents, one per entry, and five tiers.</summary>
		public const int PVP_OPPONENT_COUNT = 5;
		public const int PVP_TIER_COUNT = 5;
		public const int PVP_TIER_SECONDS = 3600;
		public const int PVP_TIER_SKIP_COST_HC = 100;
		public const int PVP_TIER_REWARD_SOFT_CURRENCY = 100;
		/// <summary>A season's length: $ELRORIA_PVP_SEASON_SECONDS, else a week.</summary>
		public static readonly int PVP_SEASON_SECONDS = int.TryParse(Environment.GetEnvironmentVariable("ELRORIA_PVP_SEASON_SECONDS"), out int lSeconds) && lSeconds > 0 ? lSeconds : 7 * 24 * 3600;
		public const int PVP_DAY_SECONDS = 24 * 3600;
		public const int PVP_SEASON_EVENT_ID = 3;

		/// <summary>Sub-division id and the ELO it needs, best first.</summary>
		public static readonly int[][] PVP_SUB_DIVISIONS = { new[] { 1, 1150 }, new[] { 2, 1050 }, new[] { 3, 0 } };

		public static DateTime PvpSeasonStart = DateTime.UtcNow;

		private readonly Dictionary<(int, int, int), int> _stageStars = new Dictionary<(int, int, int), int>();
		private readonly HashSet<(int, int, int)> _collectedWorldRewards = new HashSet<(int, int, int)>();
		private readonly Random _random = new Random();
		private int _nextOpponent = 1;

		public int PvpElo = PVP_START_ELO;
		public int PvpRankChange;
		public int PvpSubDivision = 3;
		public int PvpTier = 1;
		public DateTime PvpTierEndsAt = DateTime.UtcNow.AddSeconds(PVP_TIER_SECONDS);
		public readonly List<PvpOpponent> PvpOpponents = new List<PvpOpponent>();
		public UUID PvpAttacked;
		public ObtainedProducts PvpTierRewards;
		/// <summary>The last PvP season's end for the account, until pushed to its client.</summary>
		public SeasonRewardNotification.Response PvpSeasonReward;

		/// <summary>The alliance the account is in, for the alliance ranking; the alliance part fills it in.</summary>
		partial void FindAllianceName(ref string pName);

		public string AllianceName
		{
			get
			{
				string lName = null;
				FindAllianceName(ref lName);
				return lName;
			}
		}

		private void StartModes()
		{
			HeroFormation lFormation = Formations[0];
			lFormation.formationType = FormationType.balancedFront;
			foreach (int lDefinitionId in START_HERO_DEFINITION_IDS)
			{
				Hero lHero = Heroes.Find(h => h.definitionId == lDefinitionId);
				if (lFormation.hero1 == null)
				{
					lFormation.hero1 = lHero;
				}
				else
				{
					lFormation.hero2 = lHero;
				}
			}
			NewPvpOpponents();
		}

		#region Adventure map

		public static bool StageExists(int pDifficulty, int pWorld, int pStage)
		{
			return pDifficulty >= 0 && pDifficulty < DIFFICULTY_COUNT && pWorld >= 0 && pWorld < WORLD_COUNT && pStage >= 0 && pStage < STAGE_COUNT;
		}

		public int GetStageStars(int pDifficulty, int pWorld, int pStage)
		{
			int lStars;
			_stageStars.TryGetValue((pDifficulty, pWorld, pStage), out lStars);
			return lStars;
		}

		/// <summary>Stars only rise: a replay with fewer keeps the best result.</summary>
		public void SetStageStars(int pDifficulty, int pWorld, int pStage, int pStars)
		{
			_stageStars[(pDifficulty, pWorld, pStage)] = Math.Max(GetStageStars(pDifficulty, pWorld, pStage), Math.Min(pStars, STARS_PER_STAGE));
		}

		public int OwnedStars
		{
			get
			{
				int lStars = 0;
				foreach (int lStageStars in _stageStars.Values)
				{
					lStars += lStageStars;
				}
				return lStars;
			}
		}

		public int GetWorldStars(int pDifficulty, int pWorld)
		{
			int lStars = 0;
			for (int i = 0; i < STAGE_COUNT; i++)
			{
				lStars += GetStageStars(pDifficulty, pWorld, i);
			}
			return lStars;
		}

		public static int StarsToUnlock(int pDifficulty, int pWorld)
		{
			return (pDifficulty * WORLD_COUNT + pWorld) * STARS_TO_UNLOCK_PER_WORLD;
		}

		/// <summary>A world opens with the stars of the whole map; its first stage is open, each later one once the one before has a star.</summary>
		public bool IsStageUnlocked(int pDifficulty, int pWorld, int pStage)
		{
			if (OwnedStars < StarsToUnlock(pDifficulty, pWorld))
			{
				return false;
			}
			return pStage == 0 || GetStageStars(pDifficulty, pWorld, pStage - 1) > 0;
		}

		/// <summary>Gives every stage before the given one all its stars, walking the map in order.</summary>
		public void UnlockStagesUntil(int pDifficulty, int pWorld, int pStage)
		{
			for (int lDifficulty = 0; lDifficulty <= pDifficulty; lDifficulty++)
			{
				for (int lWorld = 0; lWorld < WORLD_COUNT; lWorld++)
				{
					for (int lStage = 0; lStage < STAGE_COUNT; lStage++)
					{
						if (lDifficulty == pDifficulty && lWorld == pWorld && lStage == pStage)
						{
							return;
						}
						SetStageStars(lDifficulty, lWorld, lStage, STARS_PER_STAGE);
					}
				}
			}
		}

		public bool IsWorldRewardCollected(int pDifficulty, int pWorld, int pStars)
		{
			return _collectedWorldRewards.Contains((pDifficulty, pWorld, pStars));
		}

		public void SetWorldRewardCollected(int pDifficulty, int pWorld, int pStars)
		{
			_collectedWorldRewards.Add((pDifficulty, pWorld, pStars));
		}

		/// <summary>The map as the initial data carries it: every difficulty, world and stage with the account's stars.</summary>
		public AdventureModeData GetAdventureModeData()
		{
			AdventureModeData lData = new AdventureModeData();
			for (int lDifficulty = 0; lDifficulty < DIFFICULTY_COUNT; lDifficulty++)
			{
				AdventureModeDifficulty lServerDifficulty = new AdventureModeDifficulty { id = lDifficulty };
				for (int lWorld = 0; lWorld < WORLD_COUNT; lWorld++)
				{
					AdventureModeWorld lServerWorld = new AdventureModeWorld { id = lWorld, starsToUnlock = StarsToUnlock(lDifficulty, lWorld) };
					for (int lStage = 0; lStage < STAGE_COUNT; lStage++)
					{
						lServerWorld.stages.Add(GetStage(lDifficulty, lWorld, lStage));
						if (lServerWorld.stages[lStage].isBoss)
						{
							lServerWorld.bossesDefinitionIDs.Add(BOSS_COLLECTORS_ID);
						}
					}
					for (int lThird = 1; lThird <= 3; lThird++)
					{
						int lStars = lThird * STAGE_COUNT * STARS_PER_STAGE / 3;
						lServerWorld.completionRewards.Add(new AdventureModeWorldReward { starsToComplete = lStars, collected = IsWorldRewardCollected(lDifficulty, lWorld, lStars) });
					}
					lServerDifficulty.worlds.Add(lServerWorld);
				}
				lData.difficulties.Add(lServerDifficulty);
			}
			return lData;
		}

		/// <summary>Two enemies, as the balancing's first stage; every fourth stage of a world is a boss, a third.</summary>
		public AdventureModeStage GetStage(int pDifficulty, int pWorld, int pStage)
		{
			bool lBoss = pStage % STAGES_PER_BOSS == STAGES_PER_BOSS - 1;
			int lStars = GetStageStars(pDifficulty, pWorld, pStage);
			AdventureModeStage lStage = new AdventureModeStage
			{
				id = pStage,
				starRating = lStars,
				enterPrice = STAGE_ENTER_PRICE,
				totalExp = 10 * (pStage + 1),
				isBoss = lBoss,
				wasFirstPlayRewardCollected = lStars > 0,
				firstTimeRewards = new PotentialProducts()
			};
			lStage.firstTimeRewards.potentialProducts.Add(new PotentialProduct { currencyId = SOFT_CURRENCY_ID });
			for (int i = 0; i < 2; i++)
			{
				lStage.enemiesDefinitionId.Add(ENEMY_DEFINITION_ID);
			}
			if (lBoss)
			{
				lStage.enemiesDefinitionId.Add(BOSS_DEFINITION_ID);
			}
			lStage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.defeatAllEnemies, lmtKey = "challenge_defeat_all_enemies" });
			lStage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.dontLoseMoreThanXHeroes, lmtKey = "challenge_dont_lose_heroes", amount = 1 });
			lStage.challenges.Add(new AdventureModeChallenge { type = AdventureModeChallengeType.defeatStageFasterThanXTime, lmtKey = "challenge_defeat_stage_faster", time = 60 + 10 * pStage });
			return lStage;
		}

		/// <summary>
		/// The stage's enemies as one wave of the battle, as the balancing lists its stages' enemies: a level and
		/// no upgrade points (each point is worth more than a hero's whole base stat), a match for the heroes that won the stages before.
		/// </summary>
		public CombatData NewStageCombat(int pDifficulty, int pWorld, int pStage)
		{
			AdventureModeStage lStage = GetStage(pDifficulty, pWorld, pStage);
			List<CombatEnemy> lEnemies = new List<CombatEnemy>();
			foreach (int lDefinitionId in lStage.enemiesDefinitionId)
			{
				lEnemies.Add(NewEnemy(lDefinitionId, 1 + pDifficulty * 10 + pWorld * 3 + pStage / 3));
			}
			EnemyFormation lWave = new EnemyFormation { formationType = FormationType.balancedFront, actorXp = lStage.totalExp };
			SetEnemies(lWave, lEnemies);
			CombatData lCombat = NewCombat();
			lCombat.waves.Add(lWave);
			return lCombat;
		}

		#endregion

		#region PvP

		public CombatData NewCombat()
		{
			return new CombatData { combatId = NewUuid(), randomSeed = _random.Next() };
		}

		public static UUID NewUuid()
		{
			return ToUuid(Guid.NewGuid());
		}

		public static UUID ToUuid(Guid pId)
		{
			byte[] lId = pId.ToByteArray();
			return new UUID { mostSigBits = BitConverter.ToInt64(lId, 0), leastSigBits = BitConverter.ToInt64(lId, 8) };
		}

		public static bool SameId(UUID pId, UUID pOther)
		{
			return pId != null && pOther != null && pId.mostSigBits == pOther.mostSigBits && pId.leastSigBits == pOther.leastSigBits;
		}

		/// <summary>An enemy as the balancing lists its stages' enemies: a level and no upgrade points (each point is worth more than a hero's whole base stat).</summary>
		public static CombatEnemy NewEnemy(int pDefinitionId, int pLevel)
		{
			return new CombatEnemy { definitionId = pDefinitionId, level = pLevel };
		}

		public static void SetEnemies(EnemyFormation pWave, List<CombatEnemy> pEnemies)
		{
			pWave.enemy1 = pEnemies.Count > 0 ? pEnemies[0] : null;
			pWave.enemy2 = pEnemies.Count > 1 ? pEnemies[1] : null;
			pWave.enemy3 = pEnemies.Count > 2 ? pEnemies[2] : null;
			pWave.enemy4 = pEnemies.Count > 3 ? pEnemies[3] : null;
			pWave.enemy5 = pEnemies.Count > 4 ? pEnemies[4] : null;
		}

		/// <summary>
		/// The fighting pit's own opponents for the current tier: stronger by tier, around the account's ELO; two imps each
		/// (a knight's strike heals him by all it deals: one as strong as the heroes' knight is never beaten).
		/// </summary>
		public void NewPvpOpponents()
		{
			PvpOpponents.Clear();
			for (int i = 0; i < PVP_OPPONENT_COUNT; i++)
			{
				int lLevel = Level + PvpTier - 1 + i;
				PvpOpponents.Add(new PvpOpponent
				{
					accountId = NewUuid(),
					name = "Pit fighter " + _nextOpponent++,
					level = lLevel,
					pvpStrength = 100 * lLevel,
					formationType = FormationType.balancedFront,
					hero1 = NewEnemy(ENEMY_DEFINITION_ID, lLevel),
					hero2 = NewEnemy(ENEMY_DEFINITION_ID, lLevel),
					pvpRanking = PvpElo + PVP_ELO_STEP * (i - 1)
				});
			}
		}

		public PvpOpponent FindPvpOpponent(UUID pId)
		{
			return PvpOpponents.Find(pOpponent => SameId(pOpponent.accountId, pId));
		}

		/// <summary>
		/// The skip price in hard currency: the tier's cost for the share of its time still left, rounded up to a multiple of ten.
		/// </summary>
		public int GetPvpRefreshCost(DateTime pNow)
		{
			double lLeft = Math.Max(0, (PvpTierEndsAt - pNow).TotalSeconds);
			return (int)Math.Ceiling(PVP_TIER_SKIP_COST_HC * lLeft / PVP_TIER_SECONDS / 10) * 10;
		}

		/// <summary>Moves to the next tier (back to the first after the last) with new opponents.</summary>
		public void NextPvpTier(DateTime pNow)
		{
			PvpTier = PvpTier % PVP_TIER_COUNT + 1;
			PvpTierEndsAt = pNow.AddSeconds(PVP_TIER_SECONDS);
			NewPvpOpponents();
		}

		public int GetPvpSubDivision()
		{
			foreach (int[] lSubDivision in PVP_SUB_DIVISIONS)
			{
				if (PvpElo >= lSubDivision[1])
				{
					return lSubDivision[0];
				}
			}
			return -1;
		}

		#endregion
	}
}
