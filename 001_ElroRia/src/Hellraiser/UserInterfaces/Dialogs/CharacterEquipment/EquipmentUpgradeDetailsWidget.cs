/*
 * Fills an upgrade preview panel with three parts: the stat ranges a rank-up can roll, the
 * abilities that may unlock, and the upgrade chance line. Init seeds two row pools with the
 * serialized template objects. It must run before either list method, because both read those
 * pools. Each list method first hides every pooled row, then reuses rows in order and clones the
 * template under the same parent when the pool runs out, so the pools only grow. Rows are
 * reordered with SetSiblingIndex, counting down from fixed start values: 20 for stats and 30 for
 * abilities.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class EquipmentUpgradeDetailsWidget : Widget
    {
        [SerializeField] private TextMeshProUGUI possibleStatsTitleTxt;
        [SerializeField] private NameValueText possibleStatTextPair;

        [SerializeField] private TextMeshProUGUI possibleAbilityText;

        [SerializeField] private TextMeshProUGUI possibleAbilitiesTitleTxt;
        [SerializeField] private TextMeshProUGUI upgradeChanceTitleTxt;

        /// <summary>
        /// Row pools: the serialized template is entry 0, and clones are appended after it and
        /// never removed.
        /// </summary>
        List<NameValueText> cachedStatTextPairs;
        List<TextMeshProUGUI> cachedAbilityTexts;

        public void Init()
        {
            // The null checks let Init run more than once without adding the template to a pool
            // twice.
            if (cachedStatTextPairs == null)
            {
                cachedStatTextPairs = new List<NameValueText>();
                cachedStatTextPairs.Add(possibleStatTextPair);
            }

            if (cachedAbilityTexts == null)
            {
                cachedAbilityTexts = new List<TextMeshProUGUI>();
                cachedAbilityTexts.Add(possibleAbilityText);
            }
        }

        public void SetPossibleStatImprovements(EquipmentItemVO pItemVO,
            Dictionary<int, Vector2> abilityIdsToMinMaxValues)
        {
            EquipmentBalancingModel equipmentBalancingModel = Things.Get<EquipmentBalancingModel>();

            // Hides rows left over from an earlier call that had more entries; rows are switched
            // back on only as the loop below uses them.
            for (int i = 0; i < cachedStatTextPairs.Count; i++)
            {
                NameValueText statTextPair = cachedStatTextPairs[i];
                statTextPair.gameObject.SetActive(false);
            }

            int statTextPaiCounterIndex = 0;

            // The title is shown up front and hidden again at the end when the dictionary is
            // empty.
            possibleStatsTitleTxt.gameObject.SetActive(true);
            possibleStatsTitleTxt.transform.SetSiblingIndex(20);
            possibleStatsTitleTxt.text = Localize.Text("equipment_rankup_possibleStats_title");

            if (abilityIdsToMinMaxValues.Count > 0)
            {
                foreach (var statInfo in abilityIdsToMinMaxValues)
                {
                    BalancingEquipmentAbilityStat abilityStat = equipmentBalancingModel.GetAbilityStat(statInfo.Key);
                    Vector2 minMaxValues = statInfo.Value;
                    NameValueText cachedText = null;
                    // Reuses the pooled row at the running index, or clones the template once the
                    // index reaches the pool size; for example, a third stat with two pooled rows
                    // appends a clone as entry 2.
                    if (statTextPaiCounterIndex < cachedStatTextPairs.Count)
                    {
                        cachedText = cachedStatTextPairs[statTextPaiCounterIndex];
                    }
                    else
                    {
                        var nameValueText = Instantiate(possibleStatTextPair, possibleStatTextPair.transform.parent);

                        cachedText = nameValueText;
                        cachedStatTextPairs.Add(nameValueText);
                    }

                    // Stat rows count down from 20: the first stat gets sibling index 20, the
                    // second 19 and the third 18.
                    cachedText.transform.SetSiblingIndex(20 - statTextPaiCounterIndex);
                    statTextPaiCounterIndex++;
                    cachedText.gameObject.SetActive(true);

                    // When min and max are equal, the stat is shown as a single value rather than
                    // a range.
                    if (minMaxValues.x == minMaxValues.y)
                    {
                        if (abilityStat.valueType == EquipmentStatType.percentage)
                        {
                            // The single percentage is divided by 100 before Localize.Percentage,
                            // so a stored 15 is passed as 0.15. The range branches below pass the
                            // raw numbers into their text keys instead.
                            cachedText.valueField.text = Localize.Percentage(minMaxValues.x / 100f, 2);
                        }
                        else
                        {
                            cachedText.valueField.text = Localize.Number(minMaxValues.x, 2);
                        }
                    }
                    else
                    {
                        if (abilityStat.valueType == EquipmentStatType.percentage)
                        {
                            cachedText.valueField.text = Localize.Text("equipment_rankup_percentage_range",
                                new System.Collections.Hashtable
                                {
                                    {"{MIN}", Localize.Number(minMaxValues.x, 2)},
                                    {"{MAX}", Localize.Number(minMaxValues.y, 2)},
                                });
                        }
                        else
                        {
                            cachedText.valueField.text = Localize.Text("equipment_rankup_value_range",
                                new System.Collections.Hashtable
                                {
                                    {"{MIN}", Localize.Number(minMaxValues.x, 2)},
                                    {"{MAX}", Localize.Number(minMaxValues.y, 2)},
                                });
                        }
                    }

                    // The name key is abilityStat.stat appended to a fixed prefix.
                    cachedText.nameField.text = Localize.Text("equipment_item_type_" + abilityStat.stat);
                }
            }
            else
            {
                possibleStatsTitleTxt.gameObject.SetActive(false);
            }
        }

        public void SetPossibleAbilitiesGained(EquipmentItemVO pItemVO, Vector2 chancetoGainNewAbility)
        {
            EquipmentBalancingModel equipmentBalancingModel = Things.Get<EquipmentBalancingModel>();

            // Uses the same hide-then-reuse pooling as the stat list.
            for (int i = 0; i < cachedAbilityTexts.Count; i++)
            {
                TextMeshProUGUI abilityText = cachedAbilityTexts[i];
                abilityText.gameObject.SetActive(false);
            }

            List<int> hiddenAbilities = new List<int>();
            List<int> visibleAbilities = new List<int>();
            int hiddenSlotNr = 0;

            // Walks the item's abilities. hiddenSlotNr counts those with isVisible false. Each
            // definitionId goes to hiddenAbilities when isUnlocked is false and to
            // visibleAbilities otherwise. The two checks are independent, so one ability can add
            // to hiddenSlotNr and still land in visibleAbilities.
            List<EquipmentAbility> visibleAbilityIds = pItemVO.GetItem.abilities;
            for (int i = 0; i < visibleAbilityIds.Count; i++)
            {
                EquipmentAbility equipmentAbility = visibleAbilityIds[i];
                if (equipmentAbility.isVisible == false)
                {
                    hiddenSlotNr++;
                }

                if (equipmentAbility.isUnlocked == false)
                {
                    hiddenAbilities.Add(equipmentAbility.definitionId);
                }
                else
                {
                    visibleAbilities.Add(equipmentAbility.definitionId);
                }
            }

            // Only the y component is used, clamped to 0–100: 130 shows as 100 and -5 as 0. The
            // title text is set even when the block is hidden below.
            float chanceToGain = Mathf.Clamp(chancetoGainNewAbility.y, 0, 100);
            possibleAbilitiesTitleTxt.text = Localize.Text("equipment_rankup_chanceToUnlock_percentage",
                new System.Collections.Hashtable {{"{VALUE}", Localize.Number(chanceToGain, 2)},});

            // The block appears only if the item has an invisible or a locked ability. An item
            // whose abilities are all visible and unlocked hides the title and shows no rows.
            if ((hiddenSlotNr > 0 || hiddenAbilities.Count > 0))
            {
                possibleAbilitiesTitleTxt.gameObject.SetActive(true);
                possibleAbilitiesTitleTxt.gameObject.transform.SetSiblingIndex(30);
                List<int> possibleAbilities = equipmentBalancingModel.GetPossibleAbilitesBySlotType(
                    pItemVO.GetSlotType);
                int cahcedIndex = 0;
                // With any invisible ability, every ability possible for the slot type is listed.
                // Otherwise only those already on the item, locked or unlocked, are listed.
                for (int i = 0; i < possibleAbilities.Count; i++)
                {
                    int abilityId = possibleAbilities[i];
                    if (hiddenSlotNr > 0 || hiddenAbilities.Contains(abilityId) ||
                        visibleAbilities.Contains(abilityId))
                    {
                        var abilityStat = equipmentBalancingModel.GetAbilityStat(abilityId);
                        TextMeshProUGUI cachedText = null;
                        if (cahcedIndex < cachedAbilityTexts.Count)
                        {
                            cachedText = cachedAbilityTexts[cahcedIndex];
                        }
                        else
                        {
                            var textMeshProUGUI = Instantiate(possibleAbilityText, possibleAbilityText.transform.parent);
                            cachedText = textMeshProUGUI;
                            cachedAbilityTexts.Add(textMeshProUGUI);
                        }

                        cachedText.gameObject.SetActive(true);
                        cachedText.text = Localize.Text("equipment_item_type_" + abilityStat.stat);
                        // Ability rows count down from 30: the first row gets index 30 and the
                        // second 29.
                        cachedText.gameObject.transform.SetSiblingIndex(30 - cahcedIndex);
                        cahcedIndex++;
                    }
                }
            }
            else
            {
                possibleAbilitiesTitleTxt.gameObject.SetActive(false);
            }
        }

        public void SetUpgradeChance(float percentage)
        {
            // The line is hidden for zero or negative values, but its text is still rebuilt. The
            // value goes to Localize.Percentage without the division by 100 used for single stat
            // values, and the result is wrapped in a TextMeshPro rich-text red color tag.
            upgradeChanceTitleTxt.gameObject.SetActive(percentage > 0);
            upgradeChanceTitleTxt.text = Localize.Text("equipment_rankup_upgrade_chance",
                new System.Collections.Hashtable()
                    {{"{VALUE}", "<color=red>" + Localize.Percentage(percentage, 2) + "</color>"}});
        }
    }
}
