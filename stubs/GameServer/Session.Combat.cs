// Stand-in for the game server: the replies for battles (start and end of a stage's battle), from the request and the account's
// state. Null for a command that this part does not answer. A stage's waves, energy cost and loot come from the balancing file
// that the client ships (Resources/balancing/shared.xml: AdventureModeStages, LootGachas, LootGachaContainers), and the player levels a won battle's XP reaches (PlayerLevels).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using EndCombat = ElroRia.Hellraiser.Net.Generated.Combat.EndCombat;
using PlayerLevel = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel;
using PlayerLevelUp = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevelUp;
using StartAdventureModeCombat = ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat;

namespace GameServer
{
	public partial class Session
	{
		private static readonly XNamespace BALANCING = "http://www.elroria.com/hellraiser";
		private static XElement s_balancing;
		private static readonly Random s_random = new Random();
		private const int LEVEL_UP_SOFT_CURRENCY = 100;

		private object AnswerCombat(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				case Commands.StartAdventureModeCombat:
					return AnswerPushingChanges(() => StartStageCombat(Read<StartAdventureModeCombat.Request>(pPayload)));
				case Commands.EndCombat:
					return EndStageCombat(Read<EndCombat.Request>(pPayload));
				default:
					return null;
			}
		}

		private static XElement Balancing
		{
			get
			{
				if (s_balancing == null)
				{
					s_balancing = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "balancing", "shared.xml")).Root;
				}
				return s_balancing;
			}
		}

		private static int Attribute(XElement pElement, string pName)
		{
			XAttribute lAttribute = pElement.Attribute(pName);
			return lAttribute == null ? 0 : int.Parse(lAttribute.Value);
		}

		/// <summary>The balancing's stage at the given address; null when the balancing doesn't list it.</summary>
		private static XElement FindStage(int pDifficulty, int pWorld, int pStage)
		{
			return Balancing.Elements(BALANCING + "AdventureModeStages").Elements(BALANCING + "Stage")
				.FirstOrDefault(s => Attribute(s, "difficulty") == pDifficulty && Attribute(s, "world") == pWorld && Attribute(s, "index") == pStage);
		}

		/// <summary>
		/// Pays a shortfall of a resource with gems (hc1), at the balancing's ResourceConversion price of one
		/// unit (resourceType "adventureModeEnergy", or "currency" with its toCurrencyId), the total rounded
		/// up as the client counts it: OK and the gems spent when the client's expected compensation is that
		/// price and the account holds it; RESOURCE_COMPENSATION_MISMATCH when it expects another price,
		/// COMMON_NOT_ENOUGH_RESOURCES when the gems are too few.
		/// </summary>
		private ErrorCodes PayShortfallWithGems(string pResourceType, int pToCurrencyId, int pShortfall, int pExpectedHc1)
		{
			XElement lConversion = Balancing.Elements(BALANCING + "ResourceConversions").Elements(BALANCING + "ResourceConversion")
				.FirstOrDefault(c => (string)c.Attribute("resourceType") == pResourceType && (pResourceType != "currency" || Attribute(c, "toCurrencyId") == pToCurrencyId));
			int lPrice = lConversion == null ? -1 : (int)Math.Ceiling(pShortfall * double.Parse((string)lConversion.Attribute("conversion"), System.Globalization.CultureInfo.InvariantCulture));
			if (lPrice < 0 || pExpectedHc1 != lPrice)
			{
				return ErrorCodes.RESOURCE_COMPENSATION_MISMATCH;
			}
			return Spend(Account.HC1_CURRENCY_ID, lPrice) ? ErrorCodes.OK : ErrorCodes.COMMON_NOT_ENOUGH_RESOURCES;
		}

		/// <summary>
		/// A stage that is not on the map is INVALID_PARAMETER, a locked one STAGE_NOT_UNLOCKED, too
		/// little energy NOT_ENOUGH_ADVENTURE_MODE_ENERGY, unless the request pays the shortfall with
		/// gems (its expectedHc1Compensation). Otherwise the stage's energy cost is spent
		/// and the battle opens with the stage's waves from the balancing, or, for a stage that the
		/// balancing doesn't list, with the map's own enemies of the stage and its enter price.
		/// </summary>
		private StartAdventureModeCombat.Response StartStageCombat(StartAdventureModeCombat.Request pRequest)
		{
			if (!Account.StageExists(pRequest.difficulty, pRequest.worldId, pRequest.stageId))
			{
				return new StartAdventureModeCombat.Response { error = ErrorCodes.INVALID_PARAMETER };
			}
			if (!_account.IsStageUnlocked(pRequest.difficulty, pRequest.worldId, pRequest.stageId))
			{
				return new StartAdventureModeCombat.Response { error = ErrorCodes.STAGE_NOT_UNLOCKED };
			}

			XElement lStage = FindStage(pRequest.difficulty, pRequest.worldId, pRequest.stageId);
			int lPassedSeconds;
			int lCost = lStage != null ? Attribute(lStage, "energyCost") : _account.GetStage(pRequest.difficulty, pRequest.worldId, pRequest.stageId).enterPrice;
			int lShortfall = lCost - _account.GetEnergy(DateTime.UtcNow, out lPassedSeconds);
			if (lShortfall > 0)
			{
				ErrorCodes lPaid = pRequest.expectedHc1Compensation > 0 ? PayShortfallWithGems("adventureModeEnergy", 0, lShortfall, pRequest.expectedHc1Compensation) : ErrorCodes.NOT_ENOUGH_ADVENTURE_MODE_ENERGY;
				if (lPaid != ErrorCodes.OK)
				{
					return new StartAdventureModeCombat.Response { error = lPaid };
				}
				_account.AddEnergy(DateTime.UtcNow, lShortfall);
				Log("energy short by " + lShortfall + ", paid with " + pRequest.expectedHc1Compensation + " gems");
			}
			_account.AddEnergy(DateTime.UtcNow, -lCost);

			CombatData lCombat = lStage == null ? _account.NewStageCombat(pRequest.difficulty, pRequest.worldId, pRequest.stageId) : _account.NewCombat();
			foreach (XElement lWave in lStage == null ? Enumerable.Empty<XElement>() : lStage.Elements(BALANCING + "Wave").OrderBy(w => Attribute(w, "index")))
			{
				EnemyFormation lFormation = new EnemyFormation
				{
					formationType = (FormationType)Enum.Parse(typeof(FormationType), (string)lWave.Attribute("formationType")),
					actorXp = Attribute(lWave, "actorXp")
				};
				foreach (XElement lEnemy in lStage.Elements(BALANCING + "Enemy").Where(e => Attribute(e, "wave") == Attribute(lWave, "index")))
				{
					CombatEnemy lCombatEnemy = new CombatEnemy { definitionId = Attribute(lEnemy, "actorId"), level = Attribute(lEnemy, "level") };
					switch (Attribute(lEnemy, "slotIndex"))
					{
						case 0: lFormation.enemy1 = lCombatEnemy; break;
						case 1: lFormation.enemy2 = lCombatEnemy; break;
						case 2: lFormation.enemy3 = lCombatEnemy; break;
						case 3: lFormation.enemy4 = lCombatEnemy; break;
						default: lFormation.enemy5 = lCombatEnemy; break;
					}
				}
				lCombat.waves.Add(lFormation);
			}
			_account.CurrentCombat = new OpenCombat
			{
				Difficulty = pRequest.difficulty,
				WorldId = pRequest.worldId,
				StageId = pRequest.stageId,
				Xp = lCombat.waves.Sum(w => w.actorXp)
			};
			Log("combat on stage " + Account.StageKey(pRequest.difficulty, pRequest.worldId, pRequest.stageId) + ", energy -" + lCost);
			return new StartAdventureModeCombat.Response { error = ErrorCodes.OK, combat = lCombat };
		}

		/// <summary>
		/// Closes the open battle: stars above 0 are a win (an abort sends -1, a loss 0). A win counts
		/// for the quests, keeps the best star rating of the stage, takes the heroes' levels and XP as the client reports
		/// them, and rolls the loot of the stage's enemies, plus its first-time loot on the first win.
		/// Without an open battle the reply is COMBAT_WAS_NEVER_STARTED.
		/// </summary>
		private EndCombat.Response EndStageCombat(EndCombat.Request pRequest)
		{
			OpenCombat lCombat = _account.CurrentCombat;
			if (lCombat == null)
			{
				return new EndCombat.Response { error = ErrorCodes.COMBAT_WAS_NEVER_STARTED };
			}
			_account.CurrentCombat = null;

			ObtainedProducts lProducts = new ObtainedProducts();
			if (pRequest.stars > 0)
			{
				XElement lStage = FindStage(lCombat.Difficulty, lCombat.WorldId, lCombat.StageId);
				int lOldStars = _account.GetStageStars(lCombat.Difficulty, lCombat.WorldId, lCombat.StageId);
				_account.SetStageStars(lCombat.Difficulty, lCombat.WorldId, lCombat.StageId, pRequest.stars);
				CountWonBattle();
				GainPlayerXp(lCombat.Xp);

				foreach (XpState lState in pRequest.heroXpStates)
				{
					Hero lHero = _account.Heroes.Find(h => h.id != null && lState.heroId != null && h.id.id == lState.heroId.id);
					if (lHero != null)
					{
						lHero.level = lState.level;
						lHero.xp = lState.xp;
					}
				}

				List<int> lGachas = lStage == null ? new List<int>() : lStage.Elements(BALANCING + "Enemy").Select(e => Attribute(e, "lootGacha")).Where(g => g > 0).ToList();
				if (lOldStars == 0 && lStage != null && Attribute(lStage, "firstTimeLoot") > 0)
				{
					lGachas.Add(Attribute(lStage, "firstTimeLoot"));
				}
				foreach (int lGacha in lGachas)
				{
					ObtainedProduct lProduct = RollLoot(lGacha);
					if (lProduct != null)
					{
						_account.AddCurrency(lProduct.currencyId, lProduct.amount);
						lProducts.obtainedProducts.Add(lProduct);
					}
				}
			}
			Log("combat on stage " + Account.StageKey(lCombat.Difficulty, lCombat.WorldId, lCombat.StageId) + " ended with " + pRequest.stars + " stars, " + lProducts.obtainedProducts.Count + " loot");
			return new EndCombat.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>
		/// Adds the player XP of a won battle and pushes it (PlayerLevel). Each level whose threshold in the balancing's
		/// PlayerLevels the XP reaches is reached, its threshold taken from the XP (the client's bar counts each level's XP
		/// from 0); a level up gives LEVEL_UP_SOFT_CURRENCY soft currency a level reached, pushed with the new level
		/// (PlayerLevelUp) and the currencies.
		/// </summary>
		private void GainPlayerXp(int pXp)
		{
			int lLevelBefore = _account.Level;
			_account.Xp += pXp;
			XElement lNext;
			while ((lNext = Balancing.Elements(BALANCING + "PlayerLevels").Elements(BALANCING + "PlayerLevel").FirstOrDefault(l => Attribute(l, "level") == _account.Level + 1)) != null && _account.Xp >= Attribute(lNext, "xp"))
			{
				_account.Xp -= Attribute(lNext, "xp");
				_account.Level++;
			}
			Push(Commands.PlayerLevel, new PlayerLevel.Response { error = ErrorCodes.OK, level = _account.Level, xp = _account.Xp });
			if (_account.Level > lLevelBefore)
			{
				int lReward = LEVEL_UP_SOFT_CURRENCY * (_account.Level - lLevelBefore);
				_account.AddCurrency(Account.SOFT_CURRENCY_ID, lReward);
				ObtainedProducts lRewards = new ObtainedProducts();
				lRewards.obtainedProducts.Add(new ObtainedProduct { currencyId = Account.SOFT_CURRENCY_ID, amount = lReward });
				Push(Commands.PlayerLevelUp, new PlayerLevelUp.Response { error = ErrorCodes.OK, newLevel = _account.Level, rewards = lRewards });
				Push(Commands.GetCurrencies, GetCurrencyList());
			}
		}

		/// <summary>One roll of a loot gacha: a container by the elements' chances, then an amount of the container's currency by its elements' chances.</summary>
		private static ObtainedProduct RollLoot(int pGachaId)
		{
			XElement lGacha = Balancing.Elements(BALANCING + "LootGachas").Elements(BALANCING + "LootGacha").FirstOrDefault(g => Attribute(g, "id") == pGachaId);
			XElement lPick = lGacha == null ? null : Pick(lGacha.Elements(BALANCING + "LootGachaElement"));
			XElement lContainer = lPick == null ? null : Balancing.Elements(BALANCING + "LootGachaContainers").Elements(BALANCING + "LootGachaContainer").FirstOrDefault(c => Attribute(c, "id") == Attribute(lPick, "containerId"));
			XElement lAmount = lContainer == null || (string)lContainer.Attribute("lootType") != "currency" ? null : Pick(lContainer.Elements(BALANCING + "LootGachaContainerElement"));
			return lAmount == null ? null : new ObtainedProduct { currencyId = Attribute(lContainer, "currencyId"), amount = Attribute(lAmount, "value") };
		}

		private static XElement Pick(IEnumerable<XElement> pElements)
		{
			List<XElement> lElements = pElements.ToList();
			int lRoll = s_random.Next(Math.Max(1, lElements.Sum(e => Attribute(e, "chance"))));
			foreach (XElement lElement in lElements)
			{
				lRoll -= Attribute(lElement, "chance");
				if (lRoll < 0)
				{
					return lElement;
				}
			}
			return null;
		}
	}
}
