/*
 * Copies the general balancing constants into properties whenever new data is processed, and also
 * pushes some values into static fields used outside this model. Each ProcessNewData call
 * overwrites every property, the static front-row chance, the relic level cap and the player level
 * cap, and it replaces the alliance language array. Values set through the public setters
 * therefore last only until the next load.
 */
#define SL_INFO_ENABLED
#define SL_WARN_ENABLED
using ElroRia.Hellraiser.Account.VOs;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Constants;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class ConstantBalancingModel : ABalancingModel
    {
        public int StandardAttackActionTime { get; private set; }

        public int GlobalCooldown { get; private set; }

        public int FrontRowAttackChancePercent { get; private set; }

        public int SelectionSkillChancePercent { get; set; }

        public int TimeBetweenWaves { get; set; }

        public int InitialGlobalCooldown { get; set; }

        /// <summary>
        /// One removal cost per relic star tier, 1 to 6, each a Currency built from that tier's
        /// currency id and cost.
        /// </summary>
        public Currency RelicRemoveCost_1Star { get; set; }
        public Currency RelicRemoveCost_2Star { get; set; }
        public Currency RelicRemoveCost_3Star { get; set; }
        public Currency RelicRemoveCost_4Star { get; set; }
        public Currency RelicRemoveCost_5Star { get; set; }
        public Currency RelicRemoveCost_6Star { get; set; }

        /// <summary>
        /// A new array is created on each load; callers holding the old array keep the old options.
        /// </summary>
        public string[] SupportedAllianceLanguageOptionsList { get; private set; }

        public int AdditionalActorSellingPriceSoftCurrencyPerLevel { get; private set; }

        protected override void ProcessNewData()
        {
            BalancingConstants balancingConstants = data.General.Constants;
            StandardAttackActionTime = balancingConstants.StandardAttackTime.value;
            GlobalCooldown = balancingConstants.GlobalCooldown.value;
            FrontRowAttackChancePercent = balancingConstants.FrontRowAttackChancePercent.value;
            InitialGlobalCooldown = balancingConstants.InitialGlobalCooldown.value;
            TimeBetweenWaves = balancingConstants.TimeBetweenWaves.value;
            SelectionSkillChancePercent = balancingConstants.SelectionSkillChancePercent.value;

            RelicRemoveCost_1Star = new Currency(balancingConstants.RelicRemoveCost_1Star.currencyId, balancingConstants.RelicRemoveCost_1Star.cost);
            RelicRemoveCost_2Star = new Currency(balancingConstants.RelicRemoveCost_2Star.currencyId, balancingConstants.RelicRemoveCost_2Star.cost);
            RelicRemoveCost_3Star = new Currency(balancingConstants.RelicRemoveCost_3Star.currencyId, balancingConstants.RelicRemoveCost_3Star.cost);
            RelicRemoveCost_4Star = new Currency(balancingConstants.RelicRemoveCost_4Star.currencyId, balancingConstants.RelicRemoveCost_4Star.cost);
            RelicRemoveCost_5Star = new Currency(balancingConstants.RelicRemoveCost_5Star.currencyId, balancingConstants.RelicRemoveCost_5Star.cost);
            RelicRemoveCost_6Star = new Currency(balancingConstants.RelicRemoveCost_6Star.currencyId, balancingConstants.RelicRemoveCost_6Star.cost);
            AdditionalActorSellingPriceSoftCurrencyPerLevel = balancingConstants.AdditionalActorSellingPriceSoftCurrencyPerLevel.value;

            // Static state shared beyond this model. It is read from the same row as
            // FrontRowAttackChancePercent, so the two are equal after each load.
            ActorConst.FRONT_ROW_ATTACK_CHANCE = data.General.Constants.FrontRowAttackChancePercent.value;
            // The relic level cap is fixed at 30 here and is not read from the balancing data.
            ActorConst.MAX_RELIC_LEVEL = 30;

            // The player level cap is the number of player level rows; for example, 60 rows give a
            // cap of 60.
            PlayerProfileModel.MAX_PLAYER_LEVEL = data.PlayerLevels.Count;

            // Setup Language Options
            var languageOptions = new List<string>();
            // Only the id of each option is kept, in the data's order.
            for (int i = 0; i < data.AllianceLanguageOptions.Count; ++i)
                languageOptions.Add(data.AllianceLanguageOptions[i].id);

            SupportedAllianceLanguageOptionsList = languageOptions.ToArray();
        }
    }
}
