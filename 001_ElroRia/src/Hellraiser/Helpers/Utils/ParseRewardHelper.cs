/*
 * Turns lists of obtained products into reward views and then into grouped reward summaries. Parse
 * walks one list, sorts each product into heroes, equipment, player XP, alliance points,
 * currencies or energy, and applies some of them to the injected account and inventory models as
 * it goes. ParseAndConsolidateRewards runs Parse over several batches and merges the results.
 * Because Parse changes models while it reads, calling either method twice on the same input
 * applies those changes twice.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Helpers;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class ParseRewardHelper
    {
        /// <summary>
        /// Injected models that Parse, ParseActor and ParseEquipment use to record heroes,
        /// equipment, XP and gacha currency as products are read.
        /// </summary>
        [Inject]
        public HeroesInventoryModel HeroInventoryModel { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject] 
        public CashModel CashModel { get; set; }

        /// <summary>
        /// Builds one RewardViewVO from a product list; null entries are skipped, each product goes
        /// into the first branch it matches, and a product that matches no branch is dropped.
        /// </summary>
        public RewardViewVO Parse(List<ObtainedProduct> obtainedProducts)
        {
            var r = new RewardViewVO();

            for (var i = 0; i < obtainedProducts.Count; i++)
            {
                var product = obtainedProducts[i];
                if (product == null)
                {
                    continue;
                }

                if (product.IsHero())
                {
                    // The hero goes through HeroInventoryModel.ParseAndAdd, and the returned actor
                    // is what the view lists.
                    var hero = ParseActor(product);
                    r.actors.Add(hero);
                }
                else if (product.IsEquipment())
                {
                    var equipment = ParseEquipment(product);
                    // The new item is added to the equipment inventory before it is listed in the
                    // view.
                    EquipmentInventoryModel.AddNewItem(equipment);
                    r.equipmentItems.Add(equipment);
                }
                else if (product.isPlayerXp)
                {
                    // Player XP is added to the account right away as well as summed for display,
                    // while alliance points below are only summed.
                    AccountDataModel.XP += product.amount;
                    r.PlayerXp +=  product.amount;
                }
                else if (product.isAlliancePoints)
                {
                    r.AlliancePoints += product.amount;
                }
                else if (product.currencyId > 0)
                {
                    if (CashModel.IsGachaCurrency(product.currencyId))
                    {
                        // Any gacha currency sets the account preference flag for a new gacha
                        // ticket.
                        Things.Get<IAccountPreferenceModel>().SetBool(EPreferenceKey.IsNewGachaTicketAvailable, true);
                    }

                    // Amounts are summed per currency id, so two products of currency 3 with 10
                    // and 5 give one entry of 15.
                    if (!r.currency.ContainsKey(product.currencyId))
                    {
                        r.currency[product.currencyId] = 0;
                    }

                    r.currency[product.currencyId] += product.amount;
                }
                else if (product.energyType != EnergyType.NO_ENERGYTYPE)
                {
                    // Energy amounts are summed per energy type in the same way.
                    if (!r.energy.ContainsKey(product.energyType))
                    {
                        r.energy[product.energyType] = 0;
                    }

                    r.energy[product.energyType] += product.amount;
                }
            }

            return r;
        }

        /// <summary>
        /// Parses every batch first, then merges the views in batch order. Currencies and energy
        /// are summed by key, equipment is grouped by CollectorsId and Stars, and characters by
        /// CollectorID and Stars. Each group keeps only its first item and counts one per item.
        /// </summary>
        public ConsolidatedRewardVO ParseAndConsolidateRewards(List<ObtainedProducts> obtainedProductses)
        {
            var consolidatedCurrencies = new List<ConsolidatedCurrencyReward>();
            var consolidatedEnergies = new List<ConsolidatedEnergyReward>();
            var consolidatedEquipments = new List<ConsolidatedEquipmentReward>();
            var consolidatedCharacters = new List<ConsolidatedCharacterReward>();
            var consolidatedRewards = new ConsolidatedRewardVO();

            var parsedRewardViews = new List<RewardViewVO>();
            for (int i = 0; i < obtainedProductses.Count; i++)
            {
                var rewardViewVO = Parse(obtainedProductses[i].obtainedProducts);
                parsedRewardViews.Add(rewardViewVO);
            }

            for (int pViewIndex = 0; pViewIndex < parsedRewardViews.Count; pViewIndex++)
            {
                RewardViewVO view = parsedRewardViews[pViewIndex];

                foreach (var currency in view.currency)
                {
                    // A linear search finds the entry for this currency id, and a missing one is
                    // created at zero. Example: batches {5:100} and {5:50, 7:3} give currency 5
                    // with 150 and currency 7 with 3.
                    ConsolidatedCurrencyReward found = null;
                    for (int pConsolidatedIndex = 0; pConsolidatedIndex < consolidatedCurrencies.Count; pConsolidatedIndex++)
                    {
                        var consolidated = consolidatedCurrencies[pConsolidatedIndex];
                        if (consolidated.currencyid == currency.Key)
                        {
                            found = consolidated;
                            break;
                        }
                    }

                    if (found == null)
                    {
                       found = new ConsolidatedCurrencyReward();
                       found.currencyid = currency.Key;
                       consolidatedCurrencies.Add(found);
                    }

                    found.count += currency.Value;
                }

                foreach (var energy in view.energy)
                {
                    ConsolidatedEnergyReward found = null;
                    for (int pConsolidatedIndex = 0; pConsolidatedIndex < consolidatedEnergies.Count; pConsolidatedIndex++)
                    {
                        ConsolidatedEnergyReward consolidated = consolidatedEnergies[pConsolidatedIndex];
                        if (consolidated.energyType == energy.Key)
                        {
                            found = consolidated;
                            break;
                        }
                    }

                    if (found == null)
                    {
                        found = new ConsolidatedEnergyReward();
                        found.energyType = energy.Key;
                        consolidatedEnergies.Add(found);
                    }

                    found.count += energy.Value;
                }

                for (int k = 0; k < view.equipmentItems.Count; k++)
                {
                    // A group is identified by its first stored item. Three items with
                    // CollectorsId 12 and 3 stars make one group with count 3, but equipmentList
                    // holds only the first of them. At most one group can match, because a group
                    // is created only when none does.
                    ConsolidatedEquipmentReward found = null;
                    for (int i = 0; i < consolidatedEquipments.Count; i++)
                    {
                        if (consolidatedEquipments[i].equipmentList[0].CollectorsId == view.equipmentItems[k].CollectorsId 
                            && consolidatedEquipments[i].equipmentList[0].Stars == view.equipmentItems[k].Stars)
                        {
                            found = consolidatedEquipments[i];
                        }
                    }

                    if (found == null)
                    {
                        found = new ConsolidatedEquipmentReward();
                        found.equipmentList.Add(view.equipmentItems[k]);
                        consolidatedEquipments.Add(found);
                    }

                    found.count++;
                }

                for (int k = 0; k < view.actors.Count; k++)
                {
                    // Characters are grouped the same way, by the CollectorID and Stars of the
                    // first actor in each group.
                    ConsolidatedCharacterReward found = null;
                    for (int i = 0; i < consolidatedCharacters.Count; i++)
                    {
                        if (consolidatedCharacters[i].actorList[0].CollectorID == view.actors[k].CollectorID
                            && consolidatedCharacters[i].actorList[0].Stars == view.actors[k].Stars)
                        {
                            found = consolidatedCharacters[i];
                        }
                    }

                    if (found == null)
                    {
                        found = new ConsolidatedCharacterReward();
                        found.actorList.Add(view.actors[k]);
                        consolidatedCharacters.Add(found);
                    }

                    found.count++;
                }

                consolidatedRewards.consolidatedPlayerXp.count += view.PlayerXp;
                consolidatedRewards.consolidatedAlliancePoints.count += view.AlliancePoints;
            }

            // The grouped lists are attached only after every batch has been merged.
            consolidatedRewards.consolidatedCharacters = consolidatedCharacters;
            consolidatedRewards.consolidatedCurrencies = consolidatedCurrencies;
            consolidatedRewards.consolidatedEnergies = consolidatedEnergies;
            consolidatedRewards.consolidatedEquipments = consolidatedEquipments;

            return consolidatedRewards;
        }

        private ActorDataModel ParseActor(ObtainedProduct product)
        {
            return HeroInventoryModel.ParseAndAdd(product);
        }

        private EquipmentItemVO ParseEquipment(ObtainedProduct product)
        {
            // Builds the item from the product, looks up its balancing data by definition id, and
            // pairs both in an EquipmentItemVO; Parse, not this method, adds it to the inventory.
            var item = EquipmentParser.GetItemFromProduct(product);
            var balancingEquipment = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(item.definitionId);
            var equipment = new EquipmentItemVO(item, balancingEquipment);
            return equipment;
        }
    }
}
