/*
 * Drives a three-slot relic panel: each equipment slot is shown in an icon view paired with a cost
 * button that starts a level-up purchase, and a stat list below sums the unlocked abilities of all
 * equipped items. Init must run first to wire the views, buttons and the upgrade-success listener,
 * and Destroy removes that listener again. UpdateWithSlots stores the slot list and renders slots,
 * stats and title from it. A confirmed purchase reads the stored slot to dispatch an upgrade
 * signal, and the success callback re-renders only the matching slot from that same stored list.
 * Slot index 0, 1 or 2 maps to the view, button and confirm handler of the same number.
 */
using System;
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.UserInterface.Widgets;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment {
    public class CharacterManagementRelicSlotsWidget : Widget {
        [SerializeField] private NameValueText simpleStatTextPair; // the template for the simple stat view UI objects
        /// <summary>
        /// Title above the slots; Init sets the level-up prompt and UpdateTitleLabel switches it by
        /// whether any slot holds an item.
        /// </summary>
        [SerializeField] private TextMeshProUGUI TapToLevelUpTxt;
        /// <summary>
        /// Cost buttons for slots 0, 1 and 2; each gets its own click and confirm handler in Init,
        /// and those handlers read the slot of the same index.
        /// </summary>
        UICostButton levelUpCostCheckFlowComponent1;
        UICostButton levelUpCostCheckFlowComponent2;
        UICostButton levelUpCostCheckFlowComponent3;

        /// <summary>
        /// Pool of stat rows reused across UpdateStats calls; entry 0 is the serialized template
        /// itself, later entries are clones of it and are only ever appended.
        /// </summary>
        private List<NameValueText> cachedSimpleTextPairs;
        private List<EquipmentIconComponent> itemViews;
        /// <summary>
        /// Index-aligned with itemViews and the slot list, so slot i, view i and button i always
        /// belong together.
        /// </summary>
        private List<UICostButton> levelUpCostCheckFlowComponents;
        /// <summary>
        /// Last list passed to UpdateWithSlots; the confirm handlers and the success callback read
        /// it, so UpdateWithSlots must have run before they fire.
        /// </summary>
        private List<EquipmentSlotVO> currentSlots;

        private EquipmentBalancingModel EquipmentBalancingModel;
        private CharacterManagementCallbacks characterManagementCallbacks;
        private UpgradeEquipmentPreServerSignal upgradeEquipmentPreServerSignal;
        private RectTransform _parentDialogTransform;

        public CharacterManagementRelicSlotsWidget() {
        }

        /// <summary>
        /// Finds the three icon views and three buttons by container name, so those containers must
        /// exist; the cast throws if a returned button is not a UICostButton.
        /// </summary>
        public void Init(
            EquipmentBalancingModel pEquipmentBalancingModel,
            CharacterManagementCallbacks pCharacterManagementCallbacks,
            UpgradeEquipmentPreServerSignal pUpgradeEquipmentPreServerSignal,
            RectTransform parentDialogTransform
        ) {
            EquipmentBalancingModel = pEquipmentBalancingModel;
            characterManagementCallbacks = pCharacterManagementCallbacks;
            upgradeEquipmentPreServerSignal = pUpgradeEquipmentPreServerSignal;
            _parentDialogTransform = parentDialogTransform;

            TapToLevelUpTxt.text = Localize.Text("characterManagement_dialog_equipment_levelup");
            EquipmentIconComponent itemView1 = GetWidgetByContainerName<EquipmentIconComponent>("EquipmentIconContainer1");
            // The icons are display only; level-up input goes through the separate cost buttons.
            itemView1.gameObject.GetComponent<Button>().interactable = false;
            EquipmentIconComponent itemView2 = GetWidgetByContainerName<EquipmentIconComponent>("EquipmentIconContainer2");
            itemView2.gameObject.GetComponent<Button>().interactable = false;
            EquipmentIconComponent itemView3 = GetWidgetByContainerName<EquipmentIconComponent>("EquipmentIconContainer3");
            itemView3.gameObject.GetComponent<Button>().interactable = false;

            levelUpCostCheckFlowComponent1 = (UICostButton) GetButtonByContainerName("UpgradeButton1Container");
            levelUpCostCheckFlowComponent2 = (UICostButton) GetButtonByContainerName("UpgradeButton2Container");
            levelUpCostCheckFlowComponent3 = (UICostButton) GetButtonByContainerName("UpgradeButton3Container");

            this.itemViews = new List<EquipmentIconComponent> {itemView1, itemView2, itemView3};
            // The null check keeps the row pool from being reset if Init runs again; the template
            // stays hidden until UpdateStats gives it a row to show.
            if (cachedSimpleTextPairs == null) {
                cachedSimpleTextPairs = new List<NameValueText> {simpleStatTextPair};
                simpleStatTextPair.gameObject.SetActive(false);
            }

            // Views start empty so nothing is shown before UpdateWithSlots supplies items.
            for (int i = 0; i < itemViews.Count; i++) {
                itemViews[i].InitEmpty();
            }


            this.levelUpCostCheckFlowComponents = new List<UICostButton> {
                levelUpCostCheckFlowComponent1, levelUpCostCheckFlowComponent2, levelUpCostCheckFlowComponent3
            };

            // Level up cost checkflow components
            levelUpCostCheckFlowComponent1.onClick.AddListener(OnLevelUpClickedItem1);
            // Each button starts with a zero cost that RenderSlot later replaces via UpdateCost or
            // SetStaticText; it is given the matching OnLevelUpConfirmedItem handler, which takes
            // the expected Currency cost.
            levelUpCostCheckFlowComponent1.Initialize(
                new CostVO(0),
                OnLevelUpConfirmedItem1,
                _parentDialogTransform,
                15,
                string.Empty
            );

            levelUpCostCheckFlowComponent2.onClick.AddListener(OnLevelUpClickedItem2);
            levelUpCostCheckFlowComponent2.Initialize(
                new CostVO(0),
                OnLevelUpConfirmedItem2,
                _parentDialogTransform,
                15,
                string.Empty
            );

            levelUpCostCheckFlowComponent3.onClick.AddListener(OnLevelUpClickedItem3);
            levelUpCostCheckFlowComponent3.Initialize(
                new CostVO(0),
                OnLevelUpConfirmedItem3,
                _parentDialogTransform,
                15,
                string.Empty
            );

            // Until Destroy removes it, every upgrade success reaches
            // OnEquipmentItemLevelUpSuccess.
            characterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener(
                OnEquipmentItemLevelUpSuccess
            );
        }

        public void Destroy() {
            characterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener(
                OnEquipmentItemLevelUpSuccess
            );
        }

        /// <summary>
        /// Slot i is drawn with view i and button i, so slots may hold at most three entries and
        /// none may be null. The count of filled slots picks the title: two of three filled gives
        /// the level-up prompt, zero gives the equip prompt.
        /// </summary>
        public void UpdateWithSlots(List<EquipmentSlotVO> slots) {
            currentSlots = slots;
            int equipCount = 0;
            for (int i = 0; i < slots.Count; i++) {
                if (slots[i].EquipmentItem != null) {
                    equipCount++;
                }

                RenderSlot(
                    slots[i],
                    itemViews[i],
                    levelUpCostCheckFlowComponents[i]
                );
            }

            // Update stats
            UpdateStats(slots);
            
            UpdateTitleLabel(equipCount);
        }

        /// <summary>
        /// An empty slot gets a blank, disabled button. A filled slot below level 30 shows the cost
        /// of the next level; at 30 or above it shows the max-level text and is disabled.
        /// </summary>
        private void RenderSlot(EquipmentSlotVO slot, EquipmentIconComponent view, UICostButton levelUpButton) {
            EquipmentItemVO item = slot.EquipmentItem;
            if (item == null) {
                view.InitEmpty();
                levelUpButton.SetStaticText(string.Empty, Color.red);
                levelUpButton.interactable = false;
            } else {
                view.Init(item.Stars, item.GetItemLevel, item.GetSlotType, item.CollectorsId);
                int levelToUnlock = item.GetItemLevel;
                // levelToUnlock holds the current level, so an item at level 12 asks the balancing
                // model for the level 13 cost.
                if (levelToUnlock < 30) {
                    Currency upgradeCost = EquipmentBalancingModel.GetBalancingUpgradeEquipmentCost(
                        item.GetItem.definitionId, levelToUnlock + 1);
                    levelUpButton.UpdateCost(
                        new CostVO(upgradeCost)
                    );
                    levelUpButton.interactable = true;
                }
                else {
                    levelUpButton.SetStaticText(Localize.Text("equipmentDialog_maxLevelReached"), Color.red);
                    levelUpButton.interactable = false;
                }

            }
        }

        private void UpdateTitleLabel(int filledSlotsCount) {
            if (filledSlotsCount > 0) {
                TapToLevelUpTxt.text = Localize.Text("characterManagement_dialog_equipment_levelup");
            }
            else {
                TapToLevelUpTxt.text = Localize.Text("characterManagement_dialog_equipment_equip_relics");
            }
        }

        /// <summary>
        /// Hides every pooled row, then sums each unlocked ability's balancing value per definition
        /// id across all equipped items. Two items that both unlock definition 7, with values 5 and
        /// 3, give a single row of +8; locked abilities add nothing.
        /// </summary>
        private void UpdateStats(List<EquipmentSlotVO> slots) {
            for (int i = 0; i < cachedSimpleTextPairs.Count; i++) {
                NameValueText nameValueText = cachedSimpleTextPairs[i];
                nameValueText.gameObject.SetActive(false);
            }

            // Map ids to values. This will unify ability values from multiple items
            Dictionary<int, float> abilites = new Dictionary<int, float>();
            for (int i = 0; i < slots.Count; i++) {
                EquipmentItemVO item = slots[i].EquipmentItem;
                if (item != null) {
                    List<global::ElroRia.Hellraiser.Net.Generated.EquipmentAbility> abEquipTabilities = item.GetItem.abilities;
                    for (int j = 0; j < abEquipTabilities.Count; j++) {
                        var currentAbility = abEquipTabilities[j];
                        if (currentAbility.isUnlocked) {
                            float value = EquipmentBalancingModel.GetStatValue(
                                currentAbility.definitionId,
                                currentAbility.currentlevel,
                                item.Stars,
                                item.GetItemLevel
                            );
                            if (!abilites.ContainsKey(currentAbility.definitionId)) {
                                abilites.Add(currentAbility.definitionId, value);
                            }
                            else {
                                abilites[currentAbility.definitionId] = abilites[currentAbility.definitionId] + value;
                            }
                        }
                    }
                }
            }

            int index = 0;
            // One row per distinct id, taken from the pool by position; a clone of the template is
            // appended when the pool runs short, and pooled rows past the dictionary size stay
            // hidden.
            foreach (KeyValuePair<int, float> keyValuePair in abilites) {
                NameValueText nameValueText = null;
                if (index < cachedSimpleTextPairs.Count) {
                    nameValueText = cachedSimpleTextPairs[index];
                }
                else {
                    nameValueText = Instantiate(simpleStatTextPair, simpleStatTextPair.transform.parent);
                    cachedSimpleTextPairs.Add(nameValueText); 
                }
                
                global::ElroRia.Hellraiser.BalancingData.Models.Generated.BalancingEquipmentAbilityStat balancingAbility = EquipmentBalancingModel.GetAbilityStat(keyValuePair.Key);
                nameValueText.gameObject.SetActive(true);
                nameValueText.gameObject.transform.SetSiblingIndex(index);
                nameValueText.nameField.text = Localize.Text("equipment_item_type_" + balancingAbility.stat);
                // The sign is dropped and "+" always prefixed; absolute values print with two
                // decimals, others are divided by 100 first, so 12.5 becomes
                // Localize.Percentage(0.125, 2).
                if (balancingAbility.valueType == global::ElroRia.Hellraiser.BalancingData.Models.Generated.EquipmentStatType.absolute) {
                    nameValueText.valueField.text = "+" + Localize.Number(Mathf.Abs(keyValuePair.Value), 2);
                }
                else {
                    nameValueText.valueField.text = "+" + Localize.Percentage(Mathf.Abs(keyValuePair.Value) / 100f, 2);
                }
                
                index++;
            }
        }

        /// <summary>
        /// Only starts the button's purchase flow; nothing is sent until the confirm handler runs.
        /// </summary>
        private void OnLevelUpClickedItem1() {
            levelUpCostCheckFlowComponent1.TriggerPurchaseFlow();
        }

        private void OnLevelUpClickedItem2() {
            levelUpCostCheckFlowComponent2.TriggerPurchaseFlow();
        }

        private void OnLevelUpClickedItem3() {
            levelUpCostCheckFlowComponent3.TriggerPurchaseFlow();
        }

        /// <summary>
        /// Dispatches a level-up for the item in stored slot 0 with the cost the flow passed in.
        /// SendLevelup dereferences the slot's item, so this relies on RenderSlot keeping the
        /// button disabled while the slot is empty.
        /// </summary>
        private void OnLevelUpConfirmedItem1(Currency expectedHC1Cost) {
            var slot = currentSlots[0];
            if (slot != null) {
                SendLevelup(slot.EquipmentItem, expectedHC1Cost);
            }
        }

        /// <summary>
        /// Same as the slot 0 handler, for slot 1.
        /// </summary>
        private void OnLevelUpConfirmedItem2(Currency expectedHC1Cost) {
            var slot = currentSlots[1];
            if (slot != null)
            {
                SendLevelup(slot.EquipmentItem, expectedHC1Cost);
            }
        }
        
        /// <summary>
        /// Same as the slot 0 handler, for slot 2.
        /// </summary>
        private void OnLevelUpConfirmedItem3(Currency expectedHC1Cost) {
            var slot = currentSlots[2];
            if (slot != null)
            {
                SendLevelup(slot.EquipmentItem, expectedHC1Cost);
            }
        }

        /// <summary>
        /// Sends only the item id and the expected cost; the view changes only once the
        /// upgrade-success callback fires.
        /// </summary>
        private void SendLevelup(EquipmentItemVO item, Currency expectedHC1Cost) {
            upgradeEquipmentPreServerSignal.Dispatch(new UpgradeEquipmentVO(item.GetItem.id, expectedHC1Cost));
        }

        /// <summary>
        /// Re-renders each stored slot whose item id matches the upgraded item, using the stored
        /// slot data as it stands; stats and title are left as they are. Does nothing before
        /// UpdateWithSlots has stored a list.
        /// </summary>
        private void OnEquipmentItemLevelUpSuccess(LevelUpEquipItemVO pLevelUpEquipItemVO) {
            if (currentSlots != null) {
                for (int i = 0; i < currentSlots.Count; i++) {
                    EquipmentItemVO item = currentSlots[i].EquipmentItem;
                    if (item != null && item.GetItem.id == pLevelUpEquipItemVO.ItemId) {
                        RenderSlot(
                            currentSlots[i],
                            itemViews[i],
                            levelUpCostCheckFlowComponents[i]
                        );
                    }
                }
            }
        }
    }
}
