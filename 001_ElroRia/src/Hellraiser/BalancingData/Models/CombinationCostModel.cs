/*
 * Turns combination cost rows into a lookup from star rating to Currency. A star rating without a
 * row logs an error and returns null.
 */
using ElroRia.Hellraiser.Account.VOs;
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class CombinationCostModel : ABalancingModel
    {
        private readonly Dictionary<int, Currency> combinationCost = new Dictionary<int, Currency>();

        #region Overrides of ABalancingModel
        protected override void ProcessNewData()
        {
            // The lookup is cleared before refilling, so reprocessing replaces the old costs; Add
            // throws if two rows share a star count.
            combinationCost.Clear();
            foreach (var pair in data.CombinationCosts)
            {
                // Every cost gets 1 as its first Currency argument and takes the row's
                // soft-currency amount as its second.
                combinationCost.Add(pair.stars, new Currency(
                    1,
                    pair.costSoftCurrency));
            }
        }
        #endregion

        public Currency GetCost(int starRating)
        {
            if (combinationCost.ContainsKey(starRating)) return combinationCost[starRating];

            LoggerUtil.LogError(LoggerTags.CORE, "Can't find price for combination for star rating: " + starRating);
            return null;
        }
    }
}
