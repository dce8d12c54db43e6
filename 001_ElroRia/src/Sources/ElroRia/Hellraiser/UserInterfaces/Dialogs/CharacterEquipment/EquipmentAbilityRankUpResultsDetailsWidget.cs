/*
 * Builds a before-and-after table for an equipment rank-up in four columns: stat name, initial
 * value, arrow and final value. Rows for the base stats come first, and their two values are
 * always equal. Then each secondary ability of the passed initial item is compared with the same
 * ability in the inventory model's copy of the item. The first row reuses the four prefab text
 * objects, and every further row clones all four under their parents, which keeps the columns
 * aligned row by row.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
	public class EquipmentAbilityRankUpResultsDetailsWidget : Widget {
		/// <summary>
		/// Each prefab is also the first row of its column.
		/// </summary>
		[SerializeField] private TextMeshProUGUI NamePrefab;
		[SerializeField] private Transform NamesRoot;
		[SerializeField] private TextMeshProUGUI InitialStatePrefab;
		[SerializeField] private Transform InitialStatesRoot;
		[SerializeField] private TextMeshProUGUI ArrowPrefab;
		[SerializeField] private Transform ArrowStatesRoot;
		[SerializeField] private TextMeshProUGUI FinalStatePrefab;
		[SerializeField] private Transform FinalStatesRoot;
		/// <summary>
		/// PrimaryStatColor marks base stats; the secondary colors mark unchanged, upgraded, newly
		/// unlocked and hidden abilities.
		/// </summary>
		[SerializeField] private Color PrimaryStatColor;
		[SerializeField] private Color SecondaryBaseValueColor;
		[SerializeField] private Color SecondaryValueUpgradedColor;
		[SerializeField] private Color SecondaryUnlockedColor;
		[SerializeField] private Color SecondaryLockedButVisibleColor;

		private EquipmentInventoryModel EquipmentInventoryModel;

		public EquipmentAbilityRankUpResultsDetailsWidget() {
		}
        
		/// <summary>
		/// The initial item's id must be present in the inventory model, because the final state is
		/// read from there. Both values use the initial item's stars and item level, so any
		/// difference comes only from the ability level.
		/// </summary>
		public void Init(EquipmentInventoryModel euipmentInventoryModel, EquipmentItemVO initialItemState, RankUpEquipItemVO results) {
			EquipmentInventoryModel = euipmentInventoryModel;
			EquipmentBalancingModel model = Things.Get<EquipmentBalancingModel>();
			// Counts rows across both loops, so only the very first row, base or secondary, uses
			// the prefabs.
			int namesCount = 0;

			for (int i = 0; i < initialItemState.GetBaseEquipmentAbilityStats.Count; i++) {
				BalancingEquipmentAbilityStat balancingAbilityStat = model.GetAbilityStat(initialItemState.GetBaseEquipmentAbilityStats[i].abilitiyId);
                
				TextMeshProUGUI name = NamePrefab;
				TextMeshProUGUI initialState = InitialStatePrefab;
				TextMeshProUGUI arrow = ArrowPrefab;
				TextMeshProUGUI finalState = FinalStatePrefab;
				if (namesCount > 0) {
					name = Instantiate(name, name.transform.parent);
					initialState = Instantiate(initialState, initialState.transform.parent);
					arrow = Instantiate(arrow, arrow.transform.parent);
					finalState = Instantiate(finalState, finalState.transform.parent);
				}
                
				// Base stats are valued at ability level 0 and shown unchanged, with a blank
				// arrow.
				float statValue = model.GetStatValue(balancingAbilityStat.id, 0, initialItemState.Stars, initialItemState.GetItemLevel);
				name.text = Core.Localization.Localize.Text("equipment_item_type_" + balancingAbilityStat.stat);
				name.color = PrimaryStatColor;
				initialState.color = PrimaryStatColor;
				finalState.color = PrimaryStatColor;

				if (balancingAbilityStat.valueType == EquipmentStatType.absolute) {
					initialState.text = "" + Core.Localization.Localize.Number(statValue, 2);
					finalState.text = "" + Core.Localization.Localize.Number(statValue, 2);
				} else {
					initialState.text = "" + Core.Localization.Localize.Percentage(statValue / 100f, 2);
					finalState.text = "" + Core.Localization.Localize.Percentage(statValue / 100f, 2);
				}

				arrow.text = " ";

				namesCount++;
			}

			for (int i = 0; i < initialItemState.GetItem.abilities.Count; i++) {
				EquipmentAbility initialAbilityState = initialItemState.GetItem.abilities[i];
				// The final state is found by passing the initial ability's id to
				// GetSecondaryAbilityByIndex on the model's copy of the item.
				EquipmentAbility finalAbilityState = EquipmentInventoryModel.GetItem(initialItemState.GetItem.id).GetSecondaryAbilityByIndex(initialAbilityState.id);
				BalancingEquipmentAbilityStat balancingAbilityStat = model.GetAbilityStat(initialItemState.GetItem.abilities[i].definitionId);

				TextMeshProUGUI name = NamePrefab;
				TextMeshProUGUI initialState = InitialStatePrefab;
				TextMeshProUGUI arrow = ArrowPrefab;
				TextMeshProUGUI finalState = FinalStatePrefab;
				if (namesCount > 0) {
					name = Instantiate(name, name.transform.parent);
					initialState = Instantiate(initialState, initialState.transform.parent);
					arrow = Instantiate(arrow, arrow.transform.parent);
					finalState = Instantiate(finalState, finalState.transform.parent);
				}
				
				// Visibility comes from the final state, so an ability that is visible now shows
				// values even if it was hidden before.
				if (finalAbilityState.isVisible) {
					float initialValue = model.GetStatValue(balancingAbilityStat.id, initialAbilityState.currentlevel, initialItemState.Stars, initialItemState.GetItemLevel);
					float finalValue = model.GetStatValue(balancingAbilityStat.id, finalAbilityState.currentlevel, initialItemState.Stars, initialItemState.GetItemLevel);

					// A newly unlocked ability gets the unlock prefix and an initial value forced
					// to 0, so a final value of 4 shows as 0 > 4.
					if (!initialAbilityState.isUnlocked && finalAbilityState.isUnlocked) {
						name.text = Core.Localization.Localize.Text("equipment_rank_up_results_unlock") + Core.Localization.Localize.Text("equipment_item_type_" + balancingAbilityStat.stat);
						name.color = SecondaryUnlockedColor;
						initialState.color = SecondaryUnlockedColor;
						finalState.color = SecondaryUnlockedColor;
						arrow.color = SecondaryUnlockedColor;
						initialValue = 0;
					}
					else {
						name.text = Core.Localization.Localize.Text("equipment_item_type_" + balancingAbilityStat.stat);
						name.color = SecondaryBaseValueColor;
						initialState.color = SecondaryBaseValueColor;
						finalState.color = SecondaryBaseValueColor;
						arrow.color = SecondaryBaseValueColor;
					}

					// Secondary values drop their sign, unlike the base stats above.
					if (balancingAbilityStat.valueType == EquipmentStatType.absolute) {
						initialState.text = "" + Core.Localization.Localize.Number(Mathf.Abs(initialValue), 2);
						finalState.text = "" + Core.Localization.Localize.Number(Mathf.Abs(finalValue), 2);
					} else {
						initialState.text = "" + Core.Localization.Localize.Percentage(Mathf.Abs(initialValue) / 100f, 2);
						finalState.text = "" + Core.Localization.Localize.Percentage(Mathf.Abs(finalValue) / 100f, 2);
					}

					// Exact float comparison; only a changed value gets the arrow and the upgraded
					// color, which replaces the final color set above.
					if (initialValue != finalValue) {
						arrow.text = ">";
						finalState.color = SecondaryValueUpgradedColor;
					}
					else {
						arrow.text = " ";
					}
				}
				else {
					name.text = Core.Localization.Localize.Text("equipment_rank_up_results_unknown");
					name.color = SecondaryLockedButVisibleColor;
					arrow.text = " ";
					arrow.color = SecondaryLockedButVisibleColor;
					initialState.text = " --- ";
					initialState.color = SecondaryLockedButVisibleColor;
					finalState.text = " --- ";
					finalState.color = SecondaryLockedButVisibleColor;
				}

				namesCount++;
			}
		}
	}
}
