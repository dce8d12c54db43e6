using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using UnityEngine;
using ServerCurrency = ElroRia.Hellraiser.Net.Generated.Account.Currency;

namespace ElroRia.Hellraiser.Account.Models
{
    using BalancingData = global::ElroRia.Hellraiser.BalancingData.Models.Generated.BalancingData;

    /// <summary>
    /// The player's amount of every currency, by currency id, as the server reports it. Each change
    /// raises OnCurrencyUpdated with the currency's new total. The balancing data tells which ids
    /// are gacha tickets and family currencies, and how missing amounts convert into hard currency.
    /// </summary>
    public class CashModel
    {
        /// <summary>
        /// Ids of the currencies that gacha items are redeemed with (their tickets).
        /// </summary>
        private static readonly HashSet<int> gachaCurrencyIds = new HashSet<int>();

        private readonly Dictionary<int, long> amounts = new Dictionary<int, long>();
        private readonly List<BalancingResourceConversion> conversions = new List<BalancingResourceConversion>();
        private readonly HashSet<int> markedGachaTickets = new HashSet<int>();

        public event Action<Currency> OnCurrencyUpdated;

        public List<int> FamilyCurrencyIds { get; private set; }

        public CashModel()
        {
            FamilyCurrencyIds = new List<int>();
        }

        public void UpdateData(BalancingData data)
        {
            gachaCurrencyIds.Clear();
            for (int i = 0; i < data.GachaItems.Count; i++)
            {
                gachaCurrencyIds.Add(data.GachaItems[i].requiredCurrencyId);
            }

            FamilyCurrencyIds.Clear();
            for (int i = 0; i < data.ActorFamilyCurrencies.Count; i++)
            {
                FamilyCurrencyIds.Add(data.ActorFamilyCurrencies[i].currencyID);
            }

            conversions.Clear();
            conversions.AddRange(data.ResourceConversions);
        }

        /// <summary>
        /// Takes over the server's amounts. With pReplaceAll (the initial data) currencies the
        /// server no longer lists drop to zero.
        /// </summary>
        public void Set(List<ServerCurrency> currencies, bool pReplaceAll)
        {
            if (pReplaceAll)
            {
                foreach (int id in new List<int>(amounts.Keys))
                {
                    SetAmount(id, 0);
                }
            }

            for (int i = 0; i < currencies.Count; i++)
            {
                SetAmount(currencies[i].id, currencies[i].amount);
            }
        }

        public long GetAmount(int currencyId)
        {
            long amount;
            amounts.TryGetValue(currencyId, out amount);
            return amount;
        }

        public bool HasEnough(int currencyId, long amount)
        {
            return GetAmount(currencyId) >= amount;
        }

        public bool HasEnough(Currency currency)
        {
            return HasEnough(currency.Id, currency.Amount);
        }

        public void Subtract(int currencyId, long amount)
        {
            SetAmount(currencyId, GetAmount(currencyId) - amount);
        }

        public bool IsFamilyCurrency(int currencyId)
        {
            return FamilyCurrencyIds.Contains(currencyId);
        }

        public static bool IsGachaCurrency(int currencyId)
        {
            return gachaCurrencyIds.Contains(currencyId);
        }

        /// <summary>
        /// Remembers that the player has looked at the tickets of this currency.
        /// </summary>
        public void MarkGachaTicket(int currencyId)
        {
            markedGachaTickets.Add(currencyId);
        }

        /// <summary>
        /// What buying the missing adventure mode energy costs.
        /// </summary>
        public Currency GetCurrencyConversion(int neededDifference)
        {
            return Convert(conversions.Find(c => c.resourceType == ResourceType.adventureModeEnergy), neededDifference);
        }

        /// <summary>
        /// What buying the missing amount of a currency costs, e.g. 10 gold at 0.5 hard currency
        /// each cost 5 hard currency. Fractions round up.
        /// </summary>
        public Currency GetCurrencyConversion(int currencyId, int neededDifference)
        {
            return Convert(conversions.Find(c => c.resourceType == ResourceType.currency && c.toCurrencyId == currencyId), neededDifference);
        }

        /// <summary>
        /// Sale price of an equipped relic: 100 for one star, doubling per star.
        /// </summary>
        public static int GetRelicSellPrice(int stars)
        {
            return (int)(Mathf.Pow(2, stars - 1) * 100);
        }

        /// <summary>
        /// A hero sells for its base price plus the per-level bonus for every level above the first.
        /// </summary>
        public static int CalculateActorSellPrice(int basePrice, int level, int additionalPricePerLevel)
        {
            return basePrice + additionalPricePerLevel * (level - 1);
        }

        private Currency Convert(BalancingResourceConversion conversion, int neededDifference)
        {
            if (conversion == null)
            {
                return new Currency(CurrencyType.HC1, 0);
            }
            return new Currency(conversion.fromCurrencyId, (long)Math.Ceiling(neededDifference * conversion.conversion));
        }

        private void SetAmount(int currencyId, long amount)
        {
            amounts[currencyId] = amount;
            if (OnCurrencyUpdated != null)
            {
                OnCurrencyUpdated(new Currency(currencyId, amount));
            }
        }
    }
}
