using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.Account.Models
{
    /// <summary>
    /// The player's currency amounts, as the server last reported them, and the balancing facts about
    /// currencies: which are gacha tickets or family currencies and what converting into them costs.
    /// </summary>
    public class CashModel : ABalancingModel
    {
        /// <summary>
        /// Raised for each currency whose amount was set or changed.
        /// </summary>
        public Action<Currency> OnCurrencyUpdated;

        private readonly Dictionary<int, Currency> currencies = new Dictionary<int, Currency>();
        private static readonly HashSet<int> gachaCurrencyIds = new HashSet<int>();
        private readonly HashSet<int> markedGachaTickets = new HashSet<int>();
        private List<BalancingResourceConversion> resourceConversions = new List<BalancingResourceConversion>();

        public static List<int> FamilyCurrencyIds { get; private set; }

        public CashModel()
        {
            FamilyCurrencyIds = new List<int>();
        }

        protected override void ProcessNewData()
        {
            gachaCurrencyIds.Clear();
            foreach (BalancingGachaItem gachaItem in data.GachaItems)
            {
                gachaCurrencyIds.Add(gachaItem.requiredCurrencyId);
            }

            FamilyCurrencyIds = new List<int>();
            foreach (BalancingActorFamilyCurrency familyCurrency in data.ActorFamilyCurrencies)
            {
                if (!FamilyCurrencyIds.Contains(familyCurrency.currencyID))
                {
                    FamilyCurrencyIds.Add(familyCurrency.currencyID);
                }
            }

            resourceConversions = data.ResourceConversions;
        }

        /// <summary>
        /// Takes over the amounts the server sent. With pReplaceAll (the full set at login) every
        /// currency the list does not name drops to 0.
        /// </summary>
        public void Set(List<Net.Generated.Account.Currency> pCurrencies, bool pReplaceAll)
        {
            if (pReplaceAll)
            {
                foreach (Currency currency in currencies.Values)
                {
                    currency.Amount = 0;
                }
            }

            for (int i = 0; i < pCurrencies.Count; ++i)
            {
                GetOrCreate(pCurrencies[i].id).Amount = pCurrencies[i].amount;
            }

            foreach (Currency currency in new List<Currency>(currencies.Values))
            {
                RaiseUpdated(currency);
            }
        }

        public void Subtract(int pCurrencyId, long pAmount)
        {
            Currency currency = GetOrCreate(pCurrencyId);
            currency.Amount -= pAmount;
            RaiseUpdated(currency);
        }

        public long GetAmount(int pCurrencyId)
        {
            Currency currency;
            return currencies.TryGetValue(pCurrencyId, out currency) ? currency.Amount : 0;
        }

        public bool HasEnough(int pCurrencyId, long pAmount)
        {
            return GetAmount(pCurrencyId) >= pAmount;
        }

        public bool HasEnough(Currency pCost)
        {
            return HasEnough(pCost.Id, pCost.Amount);
        }

        /// <summary>
        /// Gacha currencies are the tickets that gacha items are redeemed with. Static, as the
        /// balancing holds one set for the whole client and static helpers ask it.
        /// </summary>
        public static bool IsGachaCurrency(int pCurrencyId)
        {
            return gachaCurrencyIds.Contains(pCurrencyId);
        }

        public bool IsFamilyCurrency(int pCurrencyId)
        {
            return FamilyCurrencyIds.Contains(pCurrencyId);
        }

        /// <summary>
        /// Remembers that the player has looked at this gacha ticket.
        /// </summary>
        public void MarkGachaTicket(int pCurrencyId)
        {
            markedGachaTickets.Add(pCurrencyId);
        }

        /// <summary>
        /// What buying pMissingAmount adventure mode energy costs, in the currency the balancing
        /// converts from. Null when the balancing has no such conversion.
        /// </summary>
        public Currency GetCurrencyConversion(int pMissingAmount)
        {
            return FindConversion(ResourceType.adventureModeEnergy, 0, pMissingAmount);
        }

        /// <summary>
        /// What buying pMissingAmount of the currency pCurrencyId costs. The balancing conversion is
        /// the price of one unit; the total is rounded up. Null when the balancing has no such
        /// conversion.
        /// </summary>
        public Currency GetCurrencyConversion(int pCurrencyId, int pMissingAmount)
        {
            return FindConversion(ResourceType.currency, pCurrencyId, pMissingAmount);
        }

        /// <summary>
        /// The soft currency a hero sells for: its base price plus the bonus for every level above 1.
        /// </summary>
        public int CalculateActorSellPrice(int pBasePrice, int pLevel, int pPricePerLevel)
        {
            return pBasePrice + (pLevel - 1) * pPricePerLevel;
        }

        /// <summary>
        /// What an equipped relic adds to a hero's sale: 100 for one star, doubling per star, as
        /// EquipmentItemVO.GetSellPrice.
        /// </summary>
        public int GetRelicSellPrice(int pStars)
        {
            return (int)(Math.Pow(2, pStars - 1) * 100);
        }

        private Currency FindConversion(ResourceType pType, int pToCurrencyId, int pMissingAmount)
        {
            for (int i = 0; i < resourceConversions.Count; ++i)
            {
                BalancingResourceConversion conversion = resourceConversions[i];
                if (conversion.resourceType == pType && (pType != ResourceType.currency || conversion.toCurrencyId == pToCurrencyId))
                {
                    return new Currency(conversion.fromCurrencyId, (long)Math.Ceiling(pMissingAmount * conversion.conversion));
                }
            }
            return null;
        }

        private Currency GetOrCreate(int pCurrencyId)
        {
            Currency currency;
            if (!currencies.TryGetValue(pCurrencyId, out currency))
            {
                currency = new Currency(pCurrencyId, 0);
                currencies.Add(pCurrencyId, currency);
            }
            return currency;
        }

        private void RaiseUpdated(Currency pCurrency)
        {
            if (OnCurrencyUpdated != null)
            {
                OnCurrencyUpdated(pCurrency);
            }
        }
    }
}
