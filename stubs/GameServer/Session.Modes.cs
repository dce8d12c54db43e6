// Stand-in for the game server: the replies for the modes a player enters from Home (adventure map, PvP, leaderboards, team, energy), from the request and the account's
// state. Null for a command that this part does not answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using Cheat = ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using CollectStarReward = ElroRia.Hellraiser.Net.Generated.AdventureMode.CollectStarReward;
using EndPvpCombat = ElroRia.Hellraiser.Net.Generated.Combat.EndPvpCombat;
using GetAlliancePvPRanking = ElroRia.Hellraiser.Net.Generated.Pvp.GetAlliancePvPRanking;
using GetCurrentDivisions = ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentDivisions;
using GetCurrentPvPStatus = ElroRia.Hellraiser.Net.Generated.Pvp.GetCurrentPvPStatus;
using GetMyRanking = ElroRia.Hellraiser.Net.Generated.Pvp.GetMyRanking;
using GetPlayersFormation = ElroRia.Hellraiser.Net.Generated.Account.GetPlayersFormation;
using GetPvPTop = ElroRia.Hellraiser.Net.Generated.Pvp.GetPvPTop;
using GetPvpOpponents = ElroRia.Hellraiser.Net.Generated.Pvp.GetPvpOpponents;
using NewPvPDivisionNotification = ElroRia.Hellraiser.Net.Generated.Pvp.NewPvPDivisionNotification;
using PvpSeasonEvent = ElroRia.Hellraiser.Net.Generated.Pvp.PvpSeasonEvent;
using LeaderBoardPage = ElroRia.Hellraiser.Net.Generated.LeaderBoard.LeaderBoardPage;
using SeasonRewardNotification = ElroRia.Hellraiser.Net.Generated.Pvp.SeasonRewardNotification;
using RefreshPvpOpponents = ElroRia.Hellraiser.Net.Generated.Pvp.RefreshPvpOpponents;
using SetHeroFormation = ElroRia.Hellraiser.Net.Generated.HeroManagement.SetHeroFormation;
using StartPvpCombat = ElroRia.Hellraiser.Net.Generated.Combat.StartPvpCombat;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>Ranks up to this one count as the top of a ranking list.</summary>
		private const int TOP_ENTRY_AMOUNT = 50;

		/// <summary>Ranks shown on each side of the player's own.</summary>
		private const int PLAYER_SCOPE = 2;

		/// <summary>The PvP seasons ended so far.</summary>
		private static int s_pvpSeason;

		private object AnswerModes(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				case Commands.CollectStarReward:
					return CollectWorldReward(Read<CollectStarReward.Request>(pPayload));
				case Commands.SetHeroFormation:
					return SetFormation(Read<SetHeroFormation.Request>(pPayload));
				case Commands.GetPlayersFormation:
					return GetPlayersFormation(Read<GetPlayersFormation.Request>(pPayload));
				case Commands.GetPvpOpponents:
					return GetOpponents();
				case Commands.RefreshPvpOpponents:
					return RefreshOpponents();
				case Commands.StartPvpCombat:
					return StartPvp(Read<StartPvpCombat.Request>(pPayload));
				case Commands.EndPvpCombat:
					return EndPvp(Read<EndPvpCombat.Request>(pPayload));
				case Commands.GetCurrentPvPStatus:
					return GetPvpStatus();
				case Commands.GetCurrentDivisions:
					GetCurrentDivisions.Response lDivisions = new GetCurrentDivisions.Response { error = ErrorCodes.OK };
					foreach (int[] lSubDivision in Account.PVP_SUB_DIVISIONS)
					{
						lDivisions.subDivisionsDefinitions.Add(new SubDivisionDefinition { subDivisionID = lSubDivision[0], requiredELO = lSubDivision[1] });
					}
					return lDivisions;
				case Commands.GetPvPTop:
					GetPvPTop.Response lTop = new GetPvPTop.Response { error = ErrorCodes.OK };
					lTop.rows.AddRange(GetPvpRanking(_accounts.All).Take(TOP_ENTRY_AMOUNT));
					return lTop;
				case Commands.GetMyRanking:
					GetMyRanking.Response lMine = new GetMyRanking.Response { error = ErrorCodes.OK };
					lMine.rows.AddRange(AroundPlayer(GetPvpRanking(_accounts.All), pRow => SameId(_account, pRow.uuid)));
					return lMine;
				case Commands.GetAlliancePvPRanking:
					string lAlliance = _account.AllianceName;
					if (lAlliance == null)
					{
						return new GetAlliancePvPRanking.Response { error = ErrorCodes.ALLIANCE_NOT_FOUND };
					}
					GetAlliancePvPRanking.Response lAllianceRanking = new GetAlliancePvPRanking.Response { error = ErrorCodes.OK };
					lAllianceRanking.rows.AddRange(GetPvpRanking(_accounts.All.Where(pAccount => pAccount.AllianceName == lAlliance)));
					return lAllianceRanking;
				case Commands.LeaderBoardPage:
					return GetLeaderboard();
				default:
					return null;
			}
		}

		/// <summary>
		/// "UnlockStagesCheat &lt;difficulty&gt; &lt;world&gt; &lt;stage&gt;" (and "CheatStartStage", the bot's, which opens the stage it starts) gives every stage before the given one all its stars; null for
		/// other cheats.
		/// </summary>
		private Cheat.Response DoModesCheat(string pCheat)
		{
			string[] lParts = pCheat.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			int lDifficulty;
			int lWorld;
			int lStage;
			if (lParts.Length == 0 || !lParts[0].Equals(ElroRia.Hellraiser.Net.Generated.Cheat.Cheats.UnlockStagesCheat.ToString(), StringComparison.OrdinalIgnoreCase) && !lParts[0].Equals(ElroRia.Hellraiser.Net.Generated.Cheat.Cheats.CheatStartStage.ToString(), StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			if (lParts.Length != 4 || !int.TryParse(lParts[1], out lDifficulty) || !int.TryParse(lParts[2], out lWorld) || !int.TryParse(lParts[3], out lStage) || !Account.StageExists(lDifficulty, lWorld, lStage))
			{
				return new Cheat.Response { error = ErrorCodes.INVALID_PARAMETER, output = "Unknown stage: " + pCheat };
			}
			_account.UnlockStagesUntil(lDifficulty, lWorld, lStage);
			return new Cheat.Response { error = ErrorCodes.OK, output = pCheat };
		}

		/// <summary>
		/// A world's reward for the given stars, once, when the world has that many: WORLD_REWARD_SOFT_CURRENCY_PER_STAR soft
		/// currency a star.
		/// </summary>
		private CollectStarReward.Response CollectWorldReward(CollectStarReward.Request pRequest)
		{
			bool lKnown = Account.StageExists(pRequest.difficulty, pRequest.world, 0) && _account.GetAdventureModeData().difficulties[pRequest.difficulty].worlds[pRequest.world].completionRewards.Any(pReward => pReward.starsToComplete == pRequest.stars);
			if (!lKnown || _account.IsWorldRewardCollected(pRequest.difficulty, pRequest.world, pRequest.stars))
			{
				return new CollectStarReward.Response { error = ErrorCodes.INVALID_PARAMETER };
			}
			if (_account.GetWorldStars(pRequest.difficulty, pRequest.world) < pRequest.stars)
			{
				return new CollectStarReward.Response { error = ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES };
			}

			_account.SetWorldRewardCollected(pRequest.difficulty, pRequest.world, pRequest.stars);
			int lAmount = pRequest.stars * Account.WORLD_REWARD_SOFT_CURRENCY_PER_STAR;
			_account.AddCurrency(Account.SOFT_CURRENCY_ID, lAmount);
			ObtainedProducts lRewards = new ObtainedProducts();
			lRewards.obtainedProducts.Add(new ObtainedProduct { currencyId = Account.SOFT_CURRENCY_ID, amount = lAmount });
			return new CollectStarReward.Response { error = ErrorCodes.OK, rewards = lRewards };
		}

		/// <summary>Every hero must be the account's own and in one slot only (INVALID_HERO_ID otherwise).</summary>
		private SetHeroFormation.Response SetFormation(SetHeroFormation.Request pRequest)
		{
			if (pRequest.formationIndex < 0 || pRequest.formationIndex >= _account.Formations.Length)
			{
				return new SetHeroFormation.Response { error = ErrorCodes.INVALID_PARAMETER };
			}
			HeroId[] lIds = { pRequest.heroId1, pRequest.heroId2, pRequest.heroId3, pRequest.heroId4, pRequest.heroId5 };
			Hero[] lHeroes = new Hero[lIds.Length];
			for (int i = 0; i < lIds.Length; i++)
			{
				if (lIds[i] == null)
				{
					continue;
				}
				lHeroes[i] = _account.Heroes.Find(pHero => pHero.id != null && pHero.id.id == lIds[i].id);
				if (lHeroes[i] == null || Array.IndexOf(lHeroes, lHeroes[i]) != i)
				{
					return new SetHeroFormation.Response { error = ErrorCodes.INVALID_HERO_ID };
				}
			}

			HeroFormation lFormation = _account.Formations[pRequest.formationIndex];
			lFormation.formationType = pRequest.formationType;
			lFormation.hero1 = lHeroes[0];
			lFormation.hero2 = lHeroes[1];
			lFormation.hero3 = lHeroes[2];
			lFormation.hero4 = lHeroes[3];
			lFormation.hero5 = lHeroes[4];
			return new SetHeroFormation.Response { error = ErrorCodes.OK };
		}

		/// <summary>Another player's first formation, for a visit to their home.</summary>
		private GetPlayersFormation.Response GetPlayersFormation(GetPlayersFormation.Request pRequest)
		{
			Account lAccount = _accounts.All.FirstOrDefault(pAccount => SameId(pAccount, pRequest.accountId));
			if (lAccount == null)
			{
				return new GetPlayersFormation.Response { error = ErrorCodes.PLAYER_NOT_FOUND };
			}
			return new GetPlayersFormation.Response { error = ErrorCodes.OK, heroFormation = lAccount.Formations[0] };
		}

		/// <summary>
		/// The tier's opponents; a tier whose time ran out or whose opponents are all beaten gives way to the next, and a
		/// cleared tier's reward comes with the new list.
		/// </summary>
		private GetPvpOpponents.Response GetOpponents()
		{
			DateTime lNow = DateTime.UtcNow;
			ObtainedProducts lRewards = null;
			if (_account.PvpOpponents.All(pOpponent => pOpponent.defeated))
			{
				_account.AddCurrency(Account.SOFT_CURRENCY_ID, Account.PVP_TIER_REWARD_SOFT_CURRENCY * _account.PvpTier);
				lRewards = new ObtainedProducts();
				lRewards.obtainedProducts.Add(new ObtainedProduct { currencyId = Account.SOFT_CURRENCY_ID, amount = Account.PVP_TIER_REWARD_SOFT_CURRENCY * _account.PvpTier });
				_account.NextPvpTier(lNow);
			}
			else if (_account.PvpTierEndsAt <= lNow)
			{
				_account.NextPvpTier(lNow);
			}

			GetPvpOpponents.Response lResponse = new GetPvpOpponents.Response
			{
				error = ErrorCodes.OK,
				refreshCost = _account.GetPvpRefreshCost(lNow),
				tierTimeLeftS = (int)(_account.PvpTierEndsAt - lNow).TotalSeconds,
				tierId = _account.PvpTier,
				tierRewards = lRewards,
				dailyTierTimeLeftS = Account.PVP_DAY_SECONDS - (int)(lNow - Account.PvpSeasonStart).TotalSeconds % Account.PVP_DAY_SECONDS,
				pvpRanking = _account.PvpElo
			};
			lResponse.opponents.AddRange(_account.PvpOpponents);
			return lResponse;
		}

		/// <summary>Skipping to the next tier's list costs the refresh price in hard currency (NOT_ENOUGH_CURRENCY_HARD1 without).</summary>
		private RefreshPvpOpponents.Response RefreshOpponents()
		{
			DateTime lNow = DateTime.UtcNow;
			int lCost = _account.GetPvpRefreshCost(lNow);
			int lHard;
			_account.Currencies.TryGetValue(Account.HARD_CURRENCY_ID, out lHard);
			if (lHard < lCost)
			{
				return new RefreshPvpOpponents.Response { error = ErrorCodes.NOT_ENOUGH_CURRENCY_HARD1 };
			}
			_account.AddCurrency(Account.HARD_CURRENCY_ID, -lCost);
			_account.NextPvpTier(lNow);
			return new RefreshPvpOpponents.Response { error = ErrorCodes.OK };
		}

		/// <summary>Only an opponent of the current list not yet beaten can be attacked (INVALID_PARAMETER otherwise).</summary>
		private StartPvpCombat.Response StartPvp(StartPvpCombat.Request pRequest)
		{
			PvpOpponent lOpponent = _account.FindPvpOpponent(pRequest.accountIdToAttack);
			if (lOpponent == null || lOpponent.defeated)
			{
				return new StartPvpCombat.Response { error = ErrorCodes.INVALID_PARAMETER };
			}
			_account.PvpAttacked = lOpponent.accountId;
			EnemyFormation lWave = new EnemyFormation { formationType = lOpponent.formationType };
			Account.SetEnemies(lWave, new[] { lOpponent.hero1, lOpponent.hero2, lOpponent.hero3, lOpponent.hero4, lOpponent.hero5 }.Where(pHero => pHero != null).ToList());
			CombatData lCombat = _account.NewCombat();
			lCombat.waves.Add(lWave);
			return new StartPvpCombat.Response { error = ErrorCodes.OK, combat = lCombat };
		}

		/// <summary>
		/// A win marks the opponent beaten; the ELO moves by PVP_ELO_STEP either way and the sub-division follows it; a new
		/// sub-division is pushed (NewPvPDivisionNotification) after the reply.
		/// A combat the client made itself (the bot's StartPvPCombat: its own enemy team, no opponent asked for) has
		/// no opponent here: the request holds only its result, which moves the ELO as well.
		/// </summary>
		private EndPvpCombat.Response EndPvp(EndPvpCombat.Request pRequest)
		{
			PvpOpponent lOpponent = _account.FindPvpOpponent(_account.PvpAttacked);
			_account.PvpAttacked = null;
			if (lOpponent != null)
			{
				lOpponent.defeated |= pRequest.victory;
			}
			int lRankBefore = GetPvpRank();
			_account.PvpElo = Math.Max(0, _account.PvpElo + (pRequest.victory ? Account.PVP_ELO_STEP : -Account.PVP_ELO_STEP));
			_account.PvpRankChange = lRankBefore - GetPvpRank();
			int lSubDivisionBefore = _account.PvpSubDivision;
			_account.PvpSubDivision = _account.GetPvpSubDivision();
			if (_account.PvpSubDivision != lSubDivisionBefore)
			{
				Push(Commands.NewPvPDivisionNotification, new NewPvPDivisionNotification.Response { error = ErrorCodes.OK, newSubDivision = new SubDivisionDefinition { subDivisionID = _account.PvpSubDivision, requiredELO = Account.PVP_SUB_DIVISIONS.First(pSubDivision => pSubDivision[0] == _account.PvpSubDivision)[1] } });
			}
			return new EndPvpCombat.Response { error = ErrorCodes.OK };
		}

		/// <summary>The season runs in PVP_SEASON_SECONDS rounds from the server's start; there is no pre-season.</summary>
		private GetCurrentPvPStatus.Response GetPvpStatus()
		{
			int lElapsed = (int)(DateTime.UtcNow - Account.PvpSeasonStart).TotalSeconds;
			return new GetCurrentPvPStatus.Response
			{
				error = ErrorCodes.OK,
				subRankId = _account.PvpSubDivision,
				pvpRank = GetPvpRank(),
				pvpRankChange = _account.PvpRankChange,
				pvpRankingELO = _account.PvpElo,
				seasonTotalTimeS = Account.PVP_SEASON_SECONDS,
				seasonTimeLeftS = Account.PVP_SEASON_SECONDS - lElapsed % Account.PVP_SEASON_SECONDS,
				dailyResetTimeLeftS = Account.PVP_DAY_SECONDS - lElapsed % Account.PVP_DAY_SECONDS
			};
		}

		/// <summary>The running season as an event; its display counts down the season's last day.</summary>
		private PvpSeasonEvent.Response GetPvpSeasonEvent()
		{
			int lElapsed = (int)(DateTime.UtcNow - Account.PvpSeasonStart).TotalSeconds;
			return new PvpSeasonEvent.Response
			{
				error = ErrorCodes.OK,
				eventId = Account.PVP_SEASON_EVENT_ID + lElapsed / Account.PVP_SEASON_SECONDS,
				remainingTime = Account.PVP_SEASON_SECONDS - lElapsed % Account.PVP_SEASON_SECONDS,
				duration = Account.PVP_SEASON_SECONDS,
				eventParams = "{\"countdownSeconds\":" + Account.PVP_DAY_SECONDS + "}"
			};
		}

		/// <summary>
		/// Ends the PvP season when its time has run out: each account keeps its final rank, sub-division and ELO, earns its
		/// sub-division's rewards in the balancing's SubDivisions (currencyLootHC hard currency and a roll of its chestLootGachaId)
		/// and starts the next season at PVP_START_ELO, the ELO carried over. After its next reply, a client whose account has
		/// such a season's end gets the next season (PvpSeasonEvent) and its end (SeasonRewardNotification) pushed with the currencies.
		/// </summary>
		private void PushPvpSeasonEnd()
		{
			int lSeason = (int)(DateTime.UtcNow - Account.PvpSeasonStart).TotalSeconds / Account.PVP_SEASON_SECONDS;
			if (lSeason > s_pvpSeason)
			{
				s_pvpSeason = lSeason;
				List<PvPRankListRow> lRanking = GetPvpRanking(_accounts.All);
				foreach (Account lAccount in _accounts.All)
				{
					XElement lSubDivision = Balancing.Elements(BALANCING + "SubDivisions").Elements(BALANCING + "SubDivision").FirstOrDefault(d => Attribute(d, "id") == lAccount.PvpSubDivision);
					ObtainedProducts lRewards = new ObtainedProducts();
					if (lSubDivision != null)
					{
						lRewards.obtainedProducts.Add(new ObtainedProduct { currencyId = Account.HARD_CURRENCY_ID, amount = Attribute(lSubDivision, "currencyLootHC") });
						lRewards.obtainedProducts.Add(RollLoot(Attribute(lSubDivision, "chestLootGachaId")));
						lRewards.obtainedProducts.RemoveAll(pProduct => pProduct == null);
					}
					lRewards.obtainedProducts.ForEach(pProduct => lAccount.AddCurrency(pProduct.currencyId, pProduct.amount));
					lAccount.PvpSeasonReward = new SeasonRewardNotification.Response { error = ErrorCodes.OK, rank = lRanking.First(pRow => SameId(lAccount, pRow.uuid)).rank, subDivisionID = lAccount.PvpSubDivision, rankingELO = lAccount.PvpElo, carryOverELO = Account.PVP_START_ELO };
					lAccount.PvpSeasonReward.obtainedProducts.Add(lRewards);
				}
				foreach (Account lAccount in _accounts.All)
				{
					lAccount.PvpElo = Account.PVP_START_ELO;
					lAccount.PvpRankChange = 0;
					lAccount.PvpSubDivision = lAccount.GetPvpSubDivision();
				}
			}
			if (_account != null && _account.PvpSeasonReward != null)
			{
				Push(Commands.PvpSeasonEvent, GetPvpSeasonEvent());
				Push(Commands.SeasonRewardNotification, _account.PvpSeasonReward);
				Push(Commands.GetCurrencies, GetCurrencyList());
				_account.PvpSeasonReward = null;
			}
		}

		private int GetPvpRank()
		{
			return 1 + _accounts.All.Count(pAccount => pAccount.PvpElo > _account.PvpElo);
		}

		/// <summary>The accounts by ELO, best first; equal ELO shares a rank.</summary>
		private static List<PvPRankListRow> GetPvpRanking(IEnumerable<Account> pAccounts)
		{
			List<Account> lAccounts = pAccounts.OrderByDescending(pAccount => pAccount.PvpElo).ToList();
			List<PvPRankListRow> lRows = new List<PvPRankListRow>();
			foreach (Account lAccount in lAccounts)
			{
				lRows.Add(new PvPRankListRow
				{
					uuid = Account.ToUuid(lAccount.AccountId),
					name = lAccount.Name ?? string.Empty,
					rank = 1 + lAccounts.Count(pOther => pOther.PvpElo > lAccount.PvpElo),
					rankChange = lAccount.PvpRankChange,
					subDivisionID = lAccount.PvpSubDivision,
					rankingELO = lAccount.PvpElo,
					allianceName = lAccount.AllianceName ?? string.Empty,
					playerLevel = lAccount.Level
				});
			}
			return lRows;
		}

		/// <summary>
		/// The power ranking: each account scored by its heroes' summed levels and assigned upgrade points. The top entries, then the
		/// player's own with PLAYER_SCOPE neighbours on each side.
		/// </summary>
		private LeaderBoardPage.Response GetLeaderboard()
		{
			List<Account> lAccounts = _accounts.All.OrderByDescending(GetPower).ToList();
			List<LeaderBoardEntry> lEntries = new List<LeaderBoardEntry>();
			foreach (Account lAccount in lAccounts)
			{
				int lPower = GetPower(lAccount);
				lEntries.Add(new LeaderBoardEntry { accountId = Account.ToUuid(lAccount.AccountId), name = lAccount.Name ?? string.Empty, rank = 1 + lAccounts.Count(pOther => GetPower(pOther) > lPower), scoreValue = lPower });
			}
			LeaderBoardPage.Response lResponse = new LeaderBoardPage.Response { error = ErrorCodes.OK, topEntryAmount = TOP_ENTRY_AMOUNT };
			lResponse.entries.AddRange(lEntries.Take(TOP_ENTRY_AMOUNT));
			lResponse.playerScopeEntries.AddRange(AroundPlayer(lEntries, pEntry => SameId(_account, pEntry.accountId)));
			return lResponse;
		}

		private static int GetPower(Account pAccount)
		{
			return pAccount.Heroes.Sum(pHero => pHero.level + pHero.hp + pHero.attack + pHero.defense + pHero.initiative);
		}

		private static List<T> AroundPlayer<T>(List<T> pRows, Func<T, bool> pIsPlayer)
		{
			int lIndex = pRows.FindIndex(pRow => pIsPlayer(pRow));
			int lFirst = Math.Max(0, lIndex - PLAYER_SCOPE);
			return lIndex < 0 ? new List<T>() : pRows.GetRange(lFirst, Math.Min(pRows.Count, lIndex + PLAYER_SCOPE + 1) - lFirst);
		}

		private static bool SameId(Account pAccount, UUID pId)
		{
			return Account.SameId(Account.ToUuid(pAccount.AccountId), pId);
		}
	}
}
