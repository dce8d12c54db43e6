/*
 * Indexes loot gacha balancing data by id and answers questions about what a loot gacha can award:
 * which loot types it holds, which actors or equipment, and min/max ranges of stars, energy or
 * currency amounts, plus localized text for those ranges. ProcessNewData has to run before any
 * query, because every query reads only the dictionaries and the list it fills. Each query starts
 * from GetAllPossibleLootGatchaContainersByLootGachaID, which turns a gacha's elements into
 * containers, and then filters those containers by lootType. When a container pays out a gacha
 * currency, several queries look up every gacha item that costs that currency, recurse into that
 * item's loot gacha and merge its answer into their own.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.SimpleLogger;
using System.Collections;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.BalancingData.Models

{
    public class LootGatchaBalancingModel : ABalancingModel
    {
        /// <summary>
        /// Containers by id, filled from data.LootGachaContainers; a later row with the same id
        /// replaces an earlier one.
        /// </summary>
        private Dictionary<int, BalancingLootGachaContainer> lootGachaContainers = new Dictionary<int, BalancingLootGachaContainer>();
        /// <summary>
        /// Loot gachas by id; each one's LootGachaElement list names the container ids it can pay
        /// out from.
        /// </summary>
        private Dictionary<int, BalancingLootGacha> lootGachas = new Dictionary<int, BalancingLootGacha>();
        /// <summary>
        /// Actors by id, used to read the star rating of actor loot.
        /// </summary>
        private Dictionary<int, BalancingActor> balancingActors = new Dictionary<int, BalancingActor>();
        /// <summary>
        /// Gacha items by id; queries scan its values for items whose requiredCurrencyId matches a
        /// gacha currency, to follow into that item's loot gacha.
        /// </summary>
        private Dictionary<int, BalancingGachaItem> balancingGachas = new Dictionary<int, BalancingGachaItem>();
        /// <summary>
        /// Equipment by id, used to read the star rating of equipment loot.
        /// </summary>
        private Dictionary<int, BalancingEquipment> balancingEquipments = new Dictionary<int, BalancingEquipment>();
        /// <summary>
        /// Evolution material actor ids from every evolution; an actor counts as elemental when its
        /// id is in here. Duplicates are kept, and Contains scans the whole list.
        /// </summary>
        private List<int> balancingElementals = new List<int>();

        /// <summary>
        /// Rebuilds every lookup from the current data; clearing first keeps entries from a
        /// previous data set from surviving when their ids are gone.
        /// </summary>
        protected override void ProcessNewData()
        {
            lootGachaContainers.Clear();
            lootGachas.Clear();
            balancingActors.Clear();
            balancingGachas.Clear();
            balancingEquipments.Clear();
            balancingElementals.Clear();

            for (int i = 0; i < data.LootGachaContainers.Count; i++)
            {
                lootGachaContainers[data.LootGachaContainers[i].id] = data.LootGachaContainers[i];
            }

            for (int i = 0; i < data.LootGachas.Count; i++)
            {
                lootGachas[data.LootGachas[i].id] = data.LootGachas[i];
            }

            for (int i = 0; i < data.Actors.Count; i++)
            {
                balancingActors[data.Actors[i].id] = data.Actors[i];
            }

            for (int i = 0; i < data.GachaItems.Count; i++)
            {
                balancingGachas[data.GachaItems[i].id] = data.GachaItems[i];
            }

            for (int i = 0; i < data.Equipments.Count; i++)
            {
                balancingEquipments[data.Equipments[i].id] = data.Equipments[i];
            }

            // Flattens each evolution's material list, so an actor used by two evolutions is added
            // twice.
            for (int i = 0; i < data.Evolutions.Count; i++)
            {
                for (int j = 0; j < data.Evolutions[i].EvolutionMaterial.Count; j++)
                {
                    balancingElementals.Add(data.Evolutions[i].EvolutionMaterial[j].evolutionMaterialActorId);
                }
            }
        }

        /// <summary>
        /// Splits on '|' and joins the containers of each id in input order, so "3|7" gives gacha
        /// 3's containers followed by gacha 7's. A segment that is not an integer makes int.Parse
        /// throw a FormatException.
        /// </summary>
        public List<BalancingLootGachaContainer> GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(string pipeSeperated)
        {
            List<BalancingLootGachaContainer> result = new List<BalancingLootGachaContainer>();

            string[] split = pipeSeperated.Split(new char[] { '|' });
            for (int i = 0; i < split.Length; i++)
            {
                int lootGachaID = int.Parse(split[i]);
                result.AddRange(GetAllPossibleLootGatchaContainersByLootGachaID(lootGachaID));
            }

            return result;
        }

        /// <summary>
        /// Returns the containers named by the gacha's elements, in element order. An unknown gacha
        /// id yields an empty list, container ids with no known container are skipped, and a
        /// container referenced twice appears twice.
        /// </summary>
        public List<BalancingLootGachaContainer> GetAllPossibleLootGatchaContainersByLootGachaID(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> result = new List<BalancingLootGachaContainer>();

            if (lootGachas.ContainsKey(lootGatchaID))
            {
                BalancingLootGacha lootGacha = lootGachas[lootGatchaID];

                for (int i = 0; i < lootGacha.LootGachaElement.Count; i++)
                {
                    int containerId = lootGacha.LootGachaElement[i].containerId;
                    if (lootGachaContainers.ContainsKey(containerId))
                    {
                        result.Add(lootGachaContainers[containerId]);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the smallest element value as Key and the largest as Value; an empty list gives
        /// (int.MaxValue, 0).
        /// </summary>
        public KeyValuePair<int, int> FindValuesRange(List<BalancingLootGachaContainerElement> containerElements)
        {
            int minChance = int.MaxValue;
            int maxChance = 0;
            for (int i = 0; i < containerElements.Count; i++)
            {
                BalancingLootGachaContainerElement element = containerElements[i];
                if (element.value <= minChance)
                {
                    minChance = element.value;
                }
                if (element.value >= maxChance)
                {
                    maxChance = element.value;
                }

            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minChance, maxChance);
            return result;
        }

        /// <summary>
        /// Treats both minValue and maxValue of every element as candidates for both ends, so
        /// elements (5,10) and (2,8) give (2,10). An empty list gives (int.MaxValue, 0).
        /// </summary>
        public KeyValuePair<int, int> FindValuesRange(List<BalancingLootGachaCurrencyElement> containerElements)
        {
            int minChance = int.MaxValue;
            int maxChance = 0;
            for (int i = 0; i < containerElements.Count; i++)
            {
                BalancingLootGachaCurrencyElement element = containerElements[i];
                if (element.minValue <= minChance)
                {
                    minChance = element.minValue;
                }
                if (element.minValue >= maxChance)
                {
                    maxChance = element.minValue;
                }

                if (element.maxValue <= minChance)
                {
                    minChance = element.maxValue;
                }
                if (element.maxValue >= maxChance)
                {
                    maxChance = element.maxValue;
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minChance, maxChance);
            return result;
        }

        /// <summary>
        /// True as soon as one container pays out a currency that CashModel.IsGachaCurrency
        /// accepts; other loot types are ignored.
        /// </summary>
        public bool ContainsGachaTicket(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Returns the currencyId of the first gacha-currency container in container order, or -1
        /// when there is none.
        /// </summary>
        public int GetGachaTicketCurrencyId(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                {
                    return container.currencyId;
                }
            }
            return -1;
        }

        /// <summary>
        /// Matches currency containers on exact currencyId, whether or not that currency is a gacha
        /// currency.
        /// </summary>
        public bool ContainsNormalCurrency(int lootGatchaID, int currencyID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.currency && container.currencyId == currencyID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True if any container has lootType equipment; an unknown gacha id gives false because
        /// its container list is empty.
        /// </summary>
        public bool ContainsEquipment(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.equipment)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// True if any container has lootType actor; gacha-currency containers are not followed
        /// here.
        /// </summary>
        public bool ContainsActor(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.actor)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Collects every element value of each actor container as an actor id. Ids are not checked
        /// against balancingActors, and duplicates across containers are kept.
        /// </summary>
        public List<int> GetActorIDs(int lootGatchaID)
        {
            List<int> result = new List<int>();
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType != LootType.actor)
                {
                    continue;
                }

                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;
                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    result.Add(element.value);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether this gacha, or any gacha reached through its gacha-currency containers,
        /// can award an elemental actor, meaning one whose id is in balancingElementals. The flag
        /// is only ever set, never cleared, so one hit anywhere makes the result true.
        /// </summary>
        public bool ContainsElementals(int lootGatchaID)
        {
            bool containsElementals = false;
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;
                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    // A gacha-currency container is expanded once per element: the loot gacha of
                    // each gacha item costing that currency is checked recursively. The repeats
                    // give the same answer, so the element count does not change the result.
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                bool containsEl = ContainsElementals(item.lootGachaId);
                                if (containsEl)
                                {
                                    containsElementals = true;
                                }
                            }
                        }
                    }
                    else if (container.lootType == LootType.actor && balancingElementals.Contains(element.value))
                    {
                        // Actor containers count when the element's value, an actor id, is an
                        // evolution material.
                        containsElementals = true;
                    }
                }

                // Currency elements are looked at only to repeat the gacha-currency expansion, so
                // a gacha-currency container that has currency elements but no container elements
                // is still followed.
                List<BalancingLootGachaCurrencyElement> list2 = container.LootGachaCurrencyElement;

                for (int z = 0; z < list2.Count; z++)
                {
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                bool containsEl = ContainsElementals(item.lootGachaId);
                                if (containsEl)
                                {
                                    containsElementals = true;
                                }
                            }
                        }
                    }
                }
            }
            return containsElementals;
        }

        /// <summary>
        /// True only when at least one elemental actor is found and nothing else is. For example,
        /// actor elements 5 and 7 where only 5 is an evolution material give containsAnyElemental
        /// true and containsOnlyElementals false, so the result is false. Containers with no
        /// container elements add nothing, and a gacha with no containers returns false because no
        /// elemental was seen.
        /// </summary>
        public bool ContainsOnlyElementals(int lootGatchaID)
        {
            bool containsOnlyElementals = true;
            bool containsAnyElemental = false;
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;
                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                // A nested gacha counts only if it is itself only-elemental; any
                                // nested gacha costing this currency that is not makes the whole
                                // result false.
                                bool containsOnlyEl = ContainsOnlyElementals(item.lootGachaId);
                                if (containsOnlyEl)
                                {
                                    containsAnyElemental = true;
                                }
                                else
                                {
                                    containsOnlyElementals = false;
                                }
                            }
                        }
                    }
                    else if (container.lootType == LootType.actor)
                    {
                        if (balancingElementals.Contains(element.value))
                        {
                            containsAnyElemental = true;
                        }
                        else
                        {
                            containsOnlyElementals = false;
                        }
                    }
                    else
                    {
                        // Any other container element, such as equipment, energy or a non-gacha
                        // currency, rules the result out.
                        containsOnlyElementals = false;
                    }
                }
            }
            return containsOnlyElementals && containsAnyElemental;
        }

        /// <summary>
        /// True if any container has lootType adventureModeEnergy; gacha-currency containers are
        /// not followed.
        /// </summary>
        public bool ContainsEnergy(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.adventureModeEnergy)
                {
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Sums the element values of every gacha-currency container, so two ticket containers with
        /// values 1 and 2 give 3. Currency elements and all other containers are not counted, and a
        /// gacha with no tickets gives 0.
        /// </summary>
        public int FindGachaTicketAmountByLootGachaID(int lootGachaId)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGachaId);
            int result = 0;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;
                for (int z = 0; z < list.Count; z++)
                {
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        BalancingLootGachaContainerElement element = list[z];
                        result += element.value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns (lowest, highest) star rating of the actors this gacha can award, following
        /// gacha-currency containers into the gachas bought with that currency. When no actor is
        /// found the result stays (int.MaxValue, -1). Merging such an empty nested result leaves
        /// the running range unchanged.
        /// </summary>
        public KeyValuePair<int, int> FindGachaTicketActorStarRangeByLootGachaID(int lootGatchaID, bool ignoreElementals = true)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            int minStar = int.MaxValue;
            int maxStar = -1;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                // Here a gacha-currency container is expanded once, whatever its element count.
                if (container.lootType == LootType.currency)
                {
                    if (CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                KeyValuePair<int, int> lootGachaActorRange = FindGachaTicketActorStarRangeByLootGachaID(item.lootGachaId, ignoreElementals);
                                if (lootGachaActorRange.Key <= minStar)
                                {
                                    minStar = lootGachaActorRange.Key;
                                }
                                if (lootGachaActorRange.Value >= maxStar)
                                {
                                    maxStar = lootGachaActorRange.Value;
                                }
                            }
                        }
                    }
                }
                else if (container.lootType == LootType.actor)
                {

                    List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;

                    for (int z = 0; z < list.Count; z++)
                    {
                        BalancingLootGachaContainerElement element = list[z];
                        BalancingActor balancingActor = null;
                        // Element values with no known actor are skipped rather than failing.
                        balancingActors.TryGetValue(element.value, out balancingActor);
                        if (balancingActor != null)
                        {
                            // With ignoreElementals true, evolution-material actors are left out
                            // of the range; with false, every known actor counts.
                            if (!ignoreElementals || (ignoreElementals && !balancingElementals.Contains(element.value)))
                            {
                                if (balancingActor.stars <= minStar)
                                {
                                    minStar = balancingActor.stars;
                                }
                                if (balancingActor.stars >= maxStar)
                                {
                                    maxStar = balancingActor.stars;
                                }
                            }
                        }
                    }
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minStar, maxStar);
            return result;
        }

        /// <summary>
        /// Works like the actor star range, but only elemental actors count and there is no switch
        /// to include the others. A gacha-currency container is expanded once per element in each
        /// of its two element lists, and merging the same nested range again does not change min or
        /// max. When no elemental is found the result is (int.MaxValue, -1).
        /// </summary>
        public KeyValuePair<int, int> FindGachaTicketElementalStarRangeByLootGachaID(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            int minStar = int.MaxValue;
            int maxStar = -1;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;

                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                KeyValuePair<int, int> lootGachaActorRange = FindGachaTicketElementalStarRangeByLootGachaID(item.lootGachaId);
                                if (lootGachaActorRange.Key <= minStar)
                                {
                                    minStar = lootGachaActorRange.Key;
                                }
                                if (lootGachaActorRange.Value >= maxStar)
                                {
                                    maxStar = lootGachaActorRange.Value;
                                }
                            }
                        }
                    }
                    else if (container.lootType == LootType.actor)
                    {
                        BalancingActor balancingActor = null;
                        balancingActors.TryGetValue(element.value, out balancingActor);
                        if (balancingActor != null)
                        {
                            // Only actors whose id is an evolution material feed the range.
                            if (balancingElementals.Contains(element.value))
                            {
                                if (balancingActor.stars <= minStar)
                                {
                                    minStar = balancingActor.stars;
                                }
                                if (balancingActor.stars >= maxStar)
                                {
                                    maxStar = balancingActor.stars;
                                }
                            }
                        }
                    }
                }

                // Repeats the gacha-currency expansion for currency elements, so such a container
                // is followed even when it has no container elements.
                List<BalancingLootGachaCurrencyElement> list2 = container.LootGachaCurrencyElement;

                for (int z = 0; z < list2.Count; z++)
                {
                    if (container.lootType == LootType.currency && CashModel.IsGachaCurrency(container.currencyId))
                    {
                        foreach (BalancingGachaItem item in balancingGachas.Values)
                        {
                            if (item.requiredCurrencyId == container.currencyId)
                            {
                                KeyValuePair<int, int> lootGachaActorRange = FindGachaTicketElementalStarRangeByLootGachaID(item.lootGachaId);
                                if (lootGachaActorRange.Key <= minStar)
                                {
                                    minStar = lootGachaActorRange.Key;
                                }
                                if (lootGachaActorRange.Value >= maxStar)
                                {
                                    maxStar = lootGachaActorRange.Value;
                                }
                            }
                        }
                    }
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minStar, maxStar);
            return result;
        }

        /// <summary>
        /// Min and max element value over containers of lootType adventureModeEnergy; when there
        /// are none the result is (int.MaxValue, -1).
        /// </summary>
        public KeyValuePair<int, int> FindAdventureModeEnergyRangeByLootGachaID(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            int minValue = int.MaxValue;
            int maxValue = -1;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];

                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;

                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    if (container.lootType == LootType.adventureModeEnergy)
                    {
                        if (element.value <= minValue)
                        {
                            minValue = element.value;
                        }
                        if (element.value >= maxValue)
                        {
                            maxValue = element.value;
                        }
                    }
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minValue, maxValue);
            return result;
        }

        /// <summary>
        /// Works like the currency FindValuesRange, but is limited to currency containers with a
        /// matching currencyId and starts max at -1, so no match gives (int.MaxValue, -1). Elements
        /// (10,50) and (20,80) give (10,80).
        /// </summary>
        public KeyValuePair<int, int> FindCurrencyRangeByLootGachaID(int lootGatchaID, int currencyID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            int minValue = int.MaxValue;
            int maxValue = -1;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                if (container.lootType == LootType.currency && container.currencyId == currencyID)
                {
                    List<BalancingLootGachaCurrencyElement> list = container.LootGachaCurrencyElement;

                    for (int z = 0; z < list.Count; z++)
                    {
                        BalancingLootGachaCurrencyElement element = list[z];
                        if (element.minValue <= minValue)
                        {
                            minValue = element.minValue;
                        }
                        if (element.minValue >= maxValue)
                        {
                            maxValue = element.minValue;
                        }
                        if (element.maxValue <= minValue)
                        {
                            minValue = element.maxValue;
                        }
                        if (element.maxValue >= maxValue)
                        {
                            maxValue = element.maxValue;
                        }
                    }
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minValue, maxValue);
            return result;
        }

        /// <summary>
        /// Looks up each element value of equipment containers as an equipment id and ranges over
        /// its stars. Unknown ids are skipped, and no equipment gives (int.MaxValue, -1).
        /// </summary>
        public KeyValuePair<int, int> FindEquipmentRangeByLootGachaID(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            int minStars = int.MaxValue;
            int maxStars = -1;
            for (int i = 0; i < containers.Count; i++)
            {
                BalancingLootGachaContainer container = containers[i];
                List<BalancingLootGachaContainerElement> list = container.LootGachaContainerElement;
                for (int z = 0; z < list.Count; z++)
                {
                    BalancingLootGachaContainerElement element = list[z];
                    if (container.lootType == LootType.equipment)
                    {
                        BalancingEquipment balancingEquipment;
                        balancingEquipments.TryGetValue(element.value, out balancingEquipment);
                        if (balancingEquipment != null)
                        {
                            if (balancingEquipment.stars <= minStars)
                            {
                                minStars = balancingEquipment.stars;
                            }
                            if (balancingEquipment.stars >= maxStars)
                            {
                                maxStars = balancingEquipment.stars;
                            }
                        }
                    }
                }
            }
            KeyValuePair<int, int> result = new KeyValuePair<int, int>(minStars, maxStars);
            return result;
        }


        /// <summary>
        /// Returns the single element value only when the gacha resolves to exactly one container
        /// holding exactly one container element, and -1 otherwise. The container's lootType is not
        /// checked, so the value is whatever that element holds.
        /// </summary>
        public int FindEquipmentId(int lootGatchaID)
        {
            List<BalancingLootGachaContainer> containers = GetAllPossibleLootGatchaContainersByLootGachaID(lootGatchaID);
            if (containers.Count == 1)
            {
                List<BalancingLootGachaContainerElement> elements = containers[0].LootGachaContainerElement;
                if (elements.Count == 1)
                {
                    int elementID = elements[0].value;
                    return elementID;
                }
            }
            return -1;
        }


        /// <summary>
        /// Uses the single-value text when both ends are equal, so (3,3) fills X with 3, and the
        /// X-to-Y text otherwise. Star counts are passed as raw ints, and {STR} gets a sprite
        /// markup tag for the star icon. An empty range from the Find methods, (int.MaxValue, -1),
        /// takes the X-to-Y branch.
        /// </summary>
        public static string LocalizeRangeWithStars(KeyValuePair<int, int> range)
        {
            if (range.Key == range.Value)
            {
                string key = "fighting_pit_reward_X_with_stars";
                Hashtable args = new Hashtable();
                args.Add("{X}", range.Key);
                args.Add("{STR}", "<sprite name=inline_icons_star>");
                return global::Core.Localization.Localize.Text(key, args);
            }
            else
            {
                string key = "fighting_pit_reward_X_to_Y_with_stars";
                Hashtable args = new Hashtable();
                args.Add("{X}", range.Key);
                args.Add("{Y}", range.Value);
                args.Add("{STR}", "<sprite name=inline_icons_star>");
                return global::Core.Localization.Localize.Text(key, args);
            }
        }

        /// <summary>
        /// Branches the same way but adds no star tag; both ends go through Localize.Number before
        /// they are put into the text.
        /// </summary>
        public static string LocalizeRangeWithoutStars(KeyValuePair<int, int> range)
        {
            if (range.Key == range.Value)
            {
                string key = "fighting_pit_reward_X";
                Hashtable args = new Hashtable();
                args.Add("{X}", global::Core.Localization.Localize.Number(range.Key, 0));
                return global::Core.Localization.Localize.Text(key, args);
            }
            else
            {
                string key = "fighting_pit_reward_X_to_Y";
                Hashtable args = new Hashtable();
                args.Add("{X}", global::Core.Localization.Localize.Number(range.Key, 0));
                args.Add("{Y}", global::Core.Localization.Localize.Number(range.Value, 0));
                return global::Core.Localization.Localize.Text(key, args);
            }
        }

        /// <summary>
        /// Single-value form of LocalizeRangeWithStars, for one star rating.
        /// </summary>
        public static string LocalizeWithStars(int pStarRating)
        {
            string key = "fighting_pit_reward_X_with_stars";
            Hashtable args = new Hashtable();
            args.Add("{X}", pStarRating);
            args.Add("{STR}", "<sprite name=inline_icons_star>");
            return global::Core.Localization.Localize.Text(key, args);

        }

    }
}
