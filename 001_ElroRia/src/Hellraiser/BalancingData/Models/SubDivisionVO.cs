/*
 * Holds one subdivision's settings copied from its balancing definition, plus hard-currency
 * rewards stored as key/value pairs read as from and to amounts.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class SubDivisionVO
    {
        public int ID;
        public int Order;
        public Divisions DivisionType;
        public float TopPlayersPercent;
        public int MinELO;
        public KeyValuePair<int, int>[] HardCurrencyValues;
        public int GachaID;

        public SubDivisionVO(SubDivisionDefinition subDivisionDefinition, List<RankingRewardsMaster1Definition> master1RewardDefinitions)
        {
            ID = subDivisionDefinition.id;
            Order = subDivisionDefinition.order;
            DivisionType = subDivisionDefinition.divisionName;
            TopPlayersPercent = subDivisionDefinition.topPlayersPercent;

            MinELO = subDivisionDefinition.minELO;
            GachaID = subDivisionDefinition.chestLootGachaId;

            // Without special calculus the reward is a single pair whose from and to are both
            // currencyLootHC, which is a fixed amount. Otherwise there is one range per master
            // reward row, in the rows' order.
            if (subDivisionDefinition.specialCalculus == SpecialCalculusType.None)
            {
                HardCurrencyValues = new[] { new KeyValuePair<int, int>(subDivisionDefinition.currencyLootHC, subDivisionDefinition.currencyLootHC) };
            }
            else
            {
                HardCurrencyValues = new KeyValuePair<int, int>[master1RewardDefinitions.Count];

                for (int j = 0; j < master1RewardDefinitions.Count; j++)
                {
                    RankingRewardsMaster1Definition rankingRewardsMaster1Definition = master1RewardDefinitions[j];

                    HardCurrencyValues[j] = new KeyValuePair<int, int>(rankingRewardsMaster1Definition.fromHC, rankingRewardsMaster1Definition.toHC);
                }
            }
        }

        /// <summary>
        /// True only when there are two or more pairs, so a special subdivision with a single
        /// master reward row reports false.
        /// </summary>
        public bool IsMasterSubdivision()
        {
            return HardCurrencyValues.Length > 1;
        }

        #region object overrides
        public override string ToString()
        {
            // Doubled braces produce literal braces in the string.Format output.
            return string.Format("SubDivisionVO {{Id: {0}, Order: {1}, DivisionType: {2}, TopPlayersPercent: {3}, MinElo: {4}, HardCurrencyValues: {5}, GachaId: {6}}}", ID, Order, DivisionType, TopPlayersPercent, MinELO, HardCurrencyValues, GachaID);
        }
        #endregion
    }
}
