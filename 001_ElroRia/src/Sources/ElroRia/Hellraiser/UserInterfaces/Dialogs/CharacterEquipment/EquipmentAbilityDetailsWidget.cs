/*
 * Fills an equipment detail view with two stat lists for one item: base stats valued at ability
 * level 0, and secondary abilities whose text and color show whether each is hidden, locked,
 * unlocked or at max level. Each list keeps a pool of rows seeded with its serialized template and
 * grown by cloning it. Each setter first hides every pooled row, so a null item leaves its list
 * empty. Init must run before either setter, since both pools start null.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment {
    public class EquipmentAbilityDetailsWidget : Widget {
        [SerializeField] private NameValueText simpleStatTextPair; // the template for the simple stat view UI objects
        [SerializeField] private NameValueText abilityStatTextPair; // the template for the ability stat view UI objects
        [SerializeField] private AbilityColorsSO abilityColorsSo; // the AbilityColorsSO object containing the colors that characterize the ability stat states

        /// <summary>
        /// Row pools; entry 0 is the template itself, and clones are only appended.
        /// </summary>
        private List<NameValueText> cachedSimpleTextPairs;
        private List<NameValueText> cachedAbilityTextPairs;

        public EquipmentAbilityDetailsWidget() {
        }

        /// <summary>
        /// The null checks make repeated calls keep rows already cloned.
        /// </summary>
        public void Init() {
            if (cachedAbilityTextPairs == null) {
                cachedAbilityTextPairs = new List<NameValueText> {abilityStatTextPair};
            }
            if (cachedSimpleTextPairs == null) {
                cachedSimpleTextPairs = new List<NameValueText> {simpleStatTextPair};
            }
        }

        /// <summary>
        /// Looks up the balancing stat for each base ability, then fills one row per stat with its
        /// localized name and its value at ability level 0 for the item's stars and item level.
        /// </summary>
        public void SetBaseStats(EquipmentItemVO pItemVO) {
            EquipmentBalancingModel model = Things.Get<EquipmentBalancingModel>();

            for (int i = 0; i < cachedSimpleTextPairs.Count; i++) {
                NameValueText nameValueText = cachedSimpleTextPairs[i];
                nameValueText.gameObject.SetActive(false);
            }

            if (pItemVO == null) {
                return;
            }

            List<BalancingEquipmentBaseAbility> baseEquipmentStats = pItemVO.GetBaseEquipmentAbilityStats;
            List<BalancingEquipmentAbilityStat> balancingAbilities = new List<BalancingEquipmentAbilityStat>();
            for (int i = 0; i < baseEquipmentStats.Count; i++) {
                BalancingEquipmentAbilityStat balancingAbility = model.GetAbilityStat(baseEquipmentStats[i].abilitiyId);
                balancingAbilities.Add(balancingAbility);
            }
            
            for (var i = 0; i < balancingAbilities.Count; i++) {
                NameValueText nameValueText = null;
                if (i < cachedSimpleTextPairs.Count) {
                    nameValueText = cachedSimpleTextPairs[i];
                }
                else {
                    nameValueText = Instantiate(simpleStatTextPair, simpleStatTextPair.transform.parent); 
                    cachedSimpleTextPairs.Add(nameValueText); 
                }
                
                BalancingEquipmentAbilityStat balancingAbilityStat = balancingAbilities[i];
                nameValueText.gameObject.SetActive(true);
                // Reverses the order among siblings: with three stats, rows 0, 1 and 2 get indices
                // 2, 1 and 0.
                nameValueText.gameObject.transform.SetSiblingIndex(balancingAbilities.Count - i - 1);
                nameValueText.valueField.color = abilityColorsSo.BaseAbilityColor;
                nameValueText.nameField.text = Core.Localization.Localize.Text("equipment_item_type_" + balancingAbilityStat.stat);
                float statValue = model.GetStatValue(
                    balancingAbilityStat.id, 
                    0, 
                    pItemVO.Stars, 
                    pItemVO.GetItemLevel
                    );
                // Absolute values print with no decimals and keep their sign; others are divided
                // by 100, so 12.5 is formatted as Localize.Percentage(0.125, 2).
                if (balancingAbilityStat.valueType == EquipmentStatType.absolute) {
                    nameValueText.valueField.text = Core.Localization.Localize.Number(statValue,0);
                } else {
                    nameValueText.valueField.text = Core.Localization.Localize.Percentage(statValue / 100f, 2);
                }
            }
        }

        /// <summary>
        /// One row per secondary ability in the item's own order, each valued at its current
        /// ability level.
        /// </summary>
        public void SetAbilityStats(EquipmentItemVO pItemVO) {
            // Deactivate inactive text pairs first
            for (int i = 0; i < cachedAbilityTextPairs.Count; i++) {
                NameValueText nameValueText = cachedAbilityTextPairs[i];
                nameValueText.gameObject.SetActive(false);
            }

            if (pItemVO == null) {
                return;
            }

            List<EquipmentAbility> abEquipTabilities = pItemVO.GetItem.abilities;
      
            for (int i = 0; i < abEquipTabilities.Count; i++) {
                NameValueText nameValueText = null;
                if (i < cachedAbilityTextPairs.Count) {
                    nameValueText = cachedAbilityTextPairs[i];
                }
                else {
                    nameValueText = Instantiate(abilityStatTextPair, abilityStatTextPair.transform.parent); 
                    cachedAbilityTextPairs.Add(nameValueText); 
                }
                
                EquipmentAbility ability = abEquipTabilities[i];
                nameValueText.gameObject.SetActive(true);
                
                // With three abilities and two base stats, i = 0, 1, 2 ask for indices 5, 4, 3; a
                // hidden ability asks for 10 less, so 5 becomes -5.
                int setAbilitySiblingIndex =
                    (abEquipTabilities.Count - i) +
                    (pItemVO.GetBaseEquipmentAbilityStats.Count);
                if (!ability.isVisible) {
                    setAbilitySiblingIndex -= 10;
                }

                nameValueText.gameObject.transform.SetSiblingIndex(setAbilitySiblingIndex);
                
                // A hidden ability shows neither its name nor its value.
                if (!ability.isVisible) {
                    nameValueText.nameField.text = Core.Localization.Localize.Text("equipment_stat_unknown");
                    nameValueText.valueField.text = "????";
                    nameValueText.SetColor(abilityColorsSo.UnknownAbilityColor);
                } else {
                    // Visible rows change the layout so the name is left-justified beside its
                    // value.
                    nameValueText.GetComponent<HorizontalLayoutGroup>().childForceExpandWidth = false;
                    nameValueText.ShowValueAndLeftJustifyName();
                    
                    EquipmentBalancingModel model = Things.Get<EquipmentBalancingModel>();
                    global::ElroRia.Hellraiser.BalancingData.Models.Generated.BalancingEquipmentAbilityStat balancingAbilityStat = model.GetAbilityStat(ability.definitionId);

                    nameValueText.nameField.text = Core.Localization.Localize.Text("equipment_item_type_" + balancingAbilityStat.stat);
                    float statValue = model.GetStatValue(
                        ability.definitionId, 
                        ability.currentlevel, 
                        pItemVO.Stars, 
                        pItemVO.GetItemLevel
                        );
                    
                    // Both cases drop the sign, unlike the base stats.
                    if (balancingAbilityStat.valueType == EquipmentStatType.absolute) {
                        nameValueText.valueField.text = Core.Localization.Localize.Number(Mathf.Abs(statValue), 2);
                    } else {
                        nameValueText.valueField.text = Core.Localization.Localize.Percentage(Mathf.Abs(statValue) / 100f, 2);
                    }

                    // Maxed wins over unlocked once currentlevel reaches maxlevel; a visible but
                    // locked ability keeps its name, but its value is replaced with "????".
                    if (ability.isUnlocked) {
                        if (ability.currentlevel >= ability.maxlevel) {
                            nameValueText.SetColor(abilityColorsSo.MaxedAbilityColor);
                        } else {
                            nameValueText.SetColor(abilityColorsSo.UnlockedAbilityColor);
                        }
                    }
                    else {
                        nameValueText.valueField.text = "????";
                        nameValueText.SetColor(abilityColorsSo.LockedAbilityColor);
                    }
                }
            }
        }
    }
}
