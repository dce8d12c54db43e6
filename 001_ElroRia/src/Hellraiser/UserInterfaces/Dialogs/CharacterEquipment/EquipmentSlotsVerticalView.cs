/*
 * Shows one slot widget for each of the hero's equipment slots. When the scene has too few slot
 * widgets, it clones the first one. A click on a slot either equips the inventory's current item
 * (pick-and-drop) or selects the slot for unequipping. Equip, unequip and swap requests go out as
 * pre-server signals on the inventory widget, and the callbacks that Init registers re-read slot
 * contents and clear the selection. lastSelectedSlot is shared state: clicks, DoEquipItem and
 * unequip handling set it; the confirm handlers and UpdateSlotView read it; ResetView clears it.
 * Init must run before anything else, and Destroy undoes its listeners and resets the
 * "LevelUpRelic" quest guide step.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

using ElroRia.UserInterface.Widgets;

using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;

using Core.Localization;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.EquipmentReplacementDialog;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.SimpleLogger;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    /// <summary>
    /// The fields below stay null until Init runs, so every other member depends on Init having
    /// been called first.
    /// </summary>
    internal class EquipmentSlotsVerticalView : Widget
    {
        private CharacterEquipmentInventoryVerticalWidget characterEquipmentInventoryWidget;
        // properties
        private ActorDataModel hero;
        /// <summary>
        /// Null means no slot is selected. After each UpdateUnequipButton call, the unequip button
        /// is interactable exactly when this is non-null.
        /// </summary>
        private Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment.EquipmentSlotVerticalWidget lastSelectedSlot; // the slot we are currently working with
        /// <summary>
        /// An entry's position in this list equals its hero slot index, because Init and
        /// RefreshSlotContents fill the list in slot order and append clones at the end.
        /// OnUnequipConfirm relies on this through IndexOf.
        /// </summary>
        private List<Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment.EquipmentSlotVerticalWidget> equipmentSlotsEntries;

        private GameObject levelUpButonAnim;
        private UIManager uiManager;

        // widgets
        private UIButton unequipButton;

         
        /// <summary>
        /// Binds hero slot i to widget i. When the hierarchy holds fewer widgets than the hero has
        /// slots, it clones the first widget under the same parent, so at least one widget must
        /// exist. Example: 4 widgets and 6 hero slots add two clones at list indices 4 and 5.
        /// </summary>
        public void Init(ActorDataModel pHero, CharacterEquipmentInventoryVerticalWidget pCharacterEquipmentInventoryWidget, UIButton pUnequipButton, Action<BaseEquipmentItemWidget> pOnRankClicked, Action<BaseEquipmentItemWidget, Account.VOs.Currency> pOnLevelUpClicked)
        {
            uiManager = Things.Get<UIManager>();

            characterEquipmentInventoryWidget = pCharacterEquipmentInventoryWidget;
            unequipButton = pUnequipButton;
            hero = pHero;

            equipmentSlotsEntries = GetAllWidgetInstances<EquipmentSlotVerticalWidget>();

            for (int i = 0; i < hero.EquipmentSlots.Count; i++)
            {
                EquipmentSlotVerticalWidget slot = null;
                if (i < equipmentSlotsEntries.Count)
                {
                    slot = equipmentSlotsEntries[i];
                }
                else
                {
                    // if we are missing slots, we make clones of them
                    EquipmentSlotVerticalWidget clone = Instantiate(equipmentSlotsEntries[0], equipmentSlotsEntries[0].transform.parent);
                    slot = clone;
                    equipmentSlotsEntries.Add(clone);
                }

                // Each slot gets its injections and its index plus click callbacks before it is
                // given any content.
                slot.SetInjections(characterEquipmentInventoryWidget.rectTransform(), characterEquipmentInventoryWidget.CharacterManagementCallbacks, characterEquipmentInventoryWidget.EquipmentBalancingModel);
                slot.Init(i, OnSlotClicked, pOnRankClicked, pOnLevelUpClicked);

                // An empty hero slot shows the empty state; a filled one shows the hero's equipped
                // item.
                if (hero.IsSlotEmpty(i))
                {
                    slot.SetEmpty();

                }
                else
                {
                    slot.SetNewItem(hero.EquipmentSlots[i].EquipmentItem);
                }
            }

            unequipButton.onClick.AddListener(OnUnequipClicked);
            unequipButton.text = Localize.Text("equipmentDialog_unequipButton");
            // Stays disabled until a filled slot is selected through OnSlotClicked.
            unequipButton.interactable = false;

            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.AddListener(OnHeroUnequipedItemSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroUnequipedItemFailCallback.AddListener(OnHeroUnequipedItemFail);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroEquipItemSuccessCallback.AddListener(OnHeroItemEquipedSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroEquipItemFailCallback.AddListener(OnHeroItemEquipFail);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.AddListener(OnHeroItemSwapSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.AddListener(OnHeroItemSwapfail);

            InitTips();
        }

        private void InitTips()
        {
        }

        /// <summary>
        /// Clears the widget list and removes the listeners added in Init. The slot GameObjects
        /// themselves, clones included, are not destroyed here.
        /// </summary>
        public void Destroy()
        {
            equipmentSlotsEntries.Clear();

            unequipButton.onClick.RemoveListener(OnUnequipClicked);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.RemoveListener(OnHeroUnequipedItemSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroUnequipedItemFailCallback.RemoveListener(OnHeroUnequipedItemFail);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroEquipItemSuccessCallback.RemoveListener(OnHeroItemEquipedSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroEquipItemFailCallback.RemoveListener(OnHeroItemEquipFail);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.RemoveListener(OnHeroItemSwapSuccess);
            characterEquipmentInventoryWidget.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.RemoveListener(OnHeroItemSwapfail);

            ResetAllQuestGuide();
        }

        private void ResetAllQuestGuide()
        {
            QuestGuideHelper.ResetStep("LevelUpRelic");
        }

        /// <summary>
        /// Only the currently selected slot is updated; with no selection the call does nothing.
        /// </summary>
        public void UpdateSlotView(EquipmentItemVO pNewItem)
        {
            if (lastSelectedSlot != null)
            {
                lastSelectedSlot.SetNewItem(pNewItem);
            }
        }

        /// <summary>
        /// Un-highlights every slot, not just the selected one, then clears the selection, which
        /// also disables the unequip button.
        /// </summary>
        public void ResetView()
        {
            for (int i = 0; i < equipmentSlotsEntries.Count; i++ )
            {
                equipmentSlotsEntries[i].Highlight(false);
            }
            DeselectLastSelectedSlot();
        }

        private void UpdateUnequipButton()
        {
            unequipButton.interactable = lastSelectedSlot != null;
        }

        private void DeselectLastSelectedSlot()
        {
            if (lastSelectedSlot != null)
            {
                lastSelectedSlot.Highlight(false);
            }

            lastSelectedSlot = null;
            
            UpdateUnequipButton();
        }

        /// <summary>
        /// In pick-and-drop mode, a click remembers the slot and equips the inventory's current
        /// item into it, whether or not the slot is filled. Otherwise, a click on an empty slot is
        /// ignored, a click on the selected slot deselects it, and a click on another filled slot
        /// moves the selection there.
        /// </summary>
        private void OnSlotClicked(EquipmentSlotVerticalWidget pSlot)
        {
            if (characterEquipmentInventoryWidget.IsPickAndDropEnabled)
            {
                lastSelectedSlot = pSlot;
                characterEquipmentInventoryWidget.EquipCurrentItem(pSlot.SlotIndex);
            }
            else
            {
                if (pSlot.EquipmentItem == null)
                {
                    return;
                }

                if (lastSelectedSlot == pSlot)
                {
                    DeselectLastSelectedSlot();
                }
                else
                {
                    // The old slot's highlight is cleared before the new one is selected, so only
                    // one slot shows green.
                    DeselectLastSelectedSlot();

                    pSlot.Select();

                    lastSelectedSlot = pSlot;

                    UpdateUnequipButton();
                }
            }
        }

        private void OnUnequipClicked()
        {
            if (lastSelectedSlot != null)
            {
                HandleUnequipedSlotCase(lastSelectedSlot);
            }
        }

        /// <summary>
        /// Remembers the slot and opens the unequip confirmation popup with the cost for the item's
        /// star count. Confirming leads to OnUnequipConfirm; closing runs an empty action.
        /// </summary>
        private void HandleUnequipedSlotCase(EquipmentSlotVerticalWidget pSlotWidget)
        {
            lastSelectedSlot = pSlotWidget;

            Account.VOs.Currency unequipCost = GetRemovingCost(lastSelectedSlot.EquipmentItem.Stars);

            uiManager.Show(
                UiElementNames.EQUIPMENT_UNEQUIP_CONFIRMATION_POPUP,
                new EquipmentUnequipConfirmationPopupVO(lastSelectedSlot.EquipmentItem, unequipCost, OnUnequipConfirm, ()=>{}),
                characterEquipmentInventoryWidget.ChracterEquipmentDialogRectTransform
            );
        }

        /// <summary>
        /// The selected widget's list position is the hero slot index. If the selection is null or
        /// not in the list, IndexOf gives -1 and no request is sent. The server VO carries the
        /// currency amount that the popup's cost check reported.
        /// </summary>
        private void OnUnequipConfirm(Account.VOs.Currency expectedCurrencyAmount)
        {
            int pItemIndex = equipmentSlotsEntries.IndexOf(lastSelectedSlot);
            if (pItemIndex >= 0)
            {
                characterEquipmentInventoryWidget.HeroUnequipItemPreServerSignal.Dispatch(new Equipment.VOs.RelicUnequipServerVO(hero, pItemIndex, expectedCurrencyAmount));    
            }
        }

        /// <summary>
        /// A missing selection is logged and ignored. Otherwise every slot is re-read from the hero
        /// model, not only the unequipped one, and then selection and highlights are cleared.
        /// </summary>
        private void OnHeroUnequipedItemSuccess(EquipmentItemVO item)
        {
            if (lastSelectedSlot == null)
            {
                LoggerUtil.LogError(LoggerTags.Equipment, "Slot to unequip is NULL!!!!!!!!");
                return;
            }

            RefreshSlotContents();
            ResetView();
        }

        /// <summary>
        /// Only the selection and highlights are reset; slot contents stay as they were.
        /// </summary>
        private void OnHeroUnequipedItemFail(int pError)
        {
            ResetView();
        }

        /// <summary>
        /// A selectedSlot below zero means "pick automatically": the first empty slot whose type
        /// matches the item. Every other outcome opens the replacement popup: no matching empty
        /// slot (the first slot of the item's type is replaced), or a picked slot that is filled or
        /// of another type; with the slot to replace empty (of another type), nothing happens.
        /// </summary>
        public void OnStartEquipItem(EquipmentItemVO item, int selectedSlot = -1)
        {
            // The item's slot type comes from the balancing model by its definition id and is then
            // tested against each hero slot.
            Net.Generated.EquipmentSlotType itemEquipmentSlotType = characterEquipmentInventoryWidget.EquipmentBalancingModel.GetEquipmentSlotType(item.GetItem.definitionId);

            int indexSlotEmpty = -1;

            // Scans hero slots in order and stops at the first empty matching slot. A slot index
            // with no widget logs an error and ends the scan. Example: slots typed A, B, A, with
            // slot 0 filled and slot 2 empty, give an A item indexSlotEmpty 2.
            if (selectedSlot < 0)
            {
                for (int i = 0; i < hero.EquipmentSlots.Count; ++i)
                {
                    if (i < equipmentSlotsEntries.Count)
                    {
                        if (hero.IsItemMatchType(i, itemEquipmentSlotType))
                        {
                            if (hero.IsSlotEmpty(i))
                            {
                                indexSlotEmpty = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        LoggerUtil.LogError(LoggerTags.Equipment, "You try to set up item for slot: " + i + " but there is only: " + equipmentSlotsEntries.Count + " available.");
                        break;
                    }
                }
            }
            else if (hero.IsItemMatchType(selectedSlot, itemEquipmentSlotType))
            {
                if (hero.IsSlotEmpty(selectedSlot))
                {
                    indexSlotEmpty = selectedSlot;
                }
            }


            if (indexSlotEmpty >= 0)
            {
                // The cost comes from the new item's stars. A zero amount equips at once; any
                // other amount first shows a confirmation popup whose cancel action is null.
                Account.VOs.Currency expectedHC1Compensation = GetRemovingCost(item.Stars);

                if (expectedHC1Compensation.Amount == 0)
                {
                    DoEquipItem(hero, equipmentSlotsEntries[indexSlotEmpty], item);
                }
                else
                {
                    uiManager.Show(
                        UiElementNames.EQUIPMENT_EQUIP_CONFIRMATION_POPUP,
                        new EquipmentEquipConfirmationPopupVO(
                            item,
                            ()=> { DoEquipItem(hero, equipmentSlotsEntries[indexSlotEmpty], item); }, 
                            null
                        )
                    );
                }
            }
            else
            {
                // Without a picked slot, the first slot of the item's type is offered for
                // replacement, or slot 0 when none has a widget.
                int replaceHeroSlot = (selectedSlot >= 0 ? selectedSlot : 0);
                // Because the loop condition tests selectedSlot, an explicit slot skips the scan.
                // The scan is bounded by whichever is shorter, the hero slots or the widgets.
                for (int i = 0; selectedSlot < 0 && i < hero.EquipmentSlots.Count && i < equipmentSlotsEntries.Count; ++i)
                {
                    if (hero.IsItemMatchType(i, itemEquipmentSlotType))
                    {
                        replaceHeroSlot = i;
                        break;
                    }
                }
                // The item now in the chosen slot is shown in the popup next to the new item,
                // along with its own removal cost.
                EquipmentItemVO oldItemVO = hero.GetItemFromSlot(replaceHeroSlot);
                // An empty slot of another type holds nothing to replace.
                if (oldItemVO == null)
                {
                    return;
                }

                // The popup offers two actions: equip directly through DoEquipItem, or swap
                // through OnItemsSwap using the currency amount the popup reports. Both target the
                // widget at replaceHeroSlot.
                uiManager.Show(
                    ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.EQUIPMENT_REPLACEMENT_CONFIRMATION_POPUP,
                    new EquipmentReplacementConfirmationPopupVO(
                        oldItemVO,
                        item,
                        GetRemovingCost(oldItemVO.Stars),
                        () => { DoEquipItem(hero, equipmentSlotsEntries[replaceHeroSlot], item); },
                        (expectedHC1Compensation) => { OnItemsSwap(hero, equipmentSlotsEntries[replaceHeroSlot], item, expectedHC1Compensation); }
                    ),
                    characterEquipmentInventoryWidget.ChracterEquipmentDialogRectTransform
                );
            }
        }

        /// <summary>
        /// Records the target slot as selected and sends the equip request with the raw item and
        /// the widget's slot index. The slot's display changes only when the success callback
        /// refreshes it.
        /// </summary>
        private void DoEquipItem(ActorDataModel hero, EquipmentSlotVerticalWidget slot, EquipmentItemVO item)
        {
            lastSelectedSlot = slot;

            this.characterEquipmentInventoryWidget.HeroEquipItemPreServerSignal.Dispatch(hero, item.GetItem, slot.SlotIndex);
        }

        /// <summary>
        /// Re-reads all slots from the hero model, then clears selection and highlights.
        /// </summary>
        private void OnHeroItemEquipedSuccess(EquipmentItemVO item)
        {
            RefreshSlotContents();
            ResetView();
        }

        private void OnHeroItemEquipFail(int errorCode)
        {
            ResetView();
        }
        /// <summary>
        /// Rebinds widgets to the hero's current slot contents in slot order. It repeats Init's
        /// cloning step, so the widget list grows if the hero now has more slots than widgets.
        /// </summary>
        public void RefreshSlotContents()
        {            
            for (int i = 0; i < hero.EquipmentSlots.Count; i++)
            {
                EquipmentSlotVerticalWidget slot = null;
                if (i < equipmentSlotsEntries.Count)
                {
                    slot = equipmentSlotsEntries[i];
                }
                else
                {
                    // if we are missing slots, we make clones of them
                    EquipmentSlotVerticalWidget clone = Instantiate(equipmentSlotsEntries[0], equipmentSlotsEntries[0].transform.parent);
                    slot = clone;
                    equipmentSlotsEntries.Add(clone);
                }

                if (hero.IsSlotEmpty(i))
                {
                    slot.SetEmpty();
                }
                else
                {
                    slot.SetNewItem(hero.EquipmentSlots[i].EquipmentItem);
                }
            }
        }

        /// <summary>
        /// Sends the swap request with the inventory item, the equipped widget's slot index and the
        /// expected currency amount. Local state changes only when a callback arrives.
        /// </summary>
        private void OnItemsSwap(ActorDataModel hero, EquipmentSlotVerticalWidget equipedItem, EquipmentItemVO inventoryItem, Account.VOs.Currency expectedHC1Compensation)
        {
            this.characterEquipmentInventoryWidget.HeroSwapItemPreServerSignal.Dispatch(new Equipment.VOs.RelicSwapServerVO(hero, inventoryItem.GetItem, equipedItem.SlotIndex, expectedHC1Compensation));
        }

        /// <summary>
        /// Like the equip and unequip success handlers, this refreshes every slot, then clears
        /// selection and highlights.
        /// </summary>
        private void OnHeroItemSwapSuccess(EquipmentItemVO pOldItem, EquipmentItemVO pNewItem, int pErrorCode)
        {
            RefreshSlotContents();
            ResetView();
        }

        private void OnHeroItemSwapfail(EquipmentItemVO pOldItem, EquipmentItemVO pNewItem, int pErrorCode)
        {
            ResetView();
        }

        /// <summary>
        /// Turns the green highlight on or off for every slot and leaves lastSelectedSlot
        /// untouched.
        /// </summary>
        public void HighlightAll(bool enable = true)
        {
            for (int i = 0; i < equipmentSlotsEntries.Count; i++)
            {
                equipmentSlotsEntries[i].Highlight(enable);
            }
        }

        private void OnReturnFromRankup()
        {
        }

        /// <summary>
        /// Maps a star count from 1 to 6 to the matching removal-cost constant in the constant
        /// balancing model. Any other count, such as 0 or 7, returns the value built on the first
        /// line. Example: 3 stars return RelicRemoveCost_3Star.
        /// </summary>
        private Account.VOs.Currency GetRemovingCost(int stars)
        {
            Account.VOs.Currency RemoveCost = new Account.VOs.Currency(1, 0);

            switch (stars)
            {
                case 1:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_1Star;
                        break;
                    }
                case 2:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_2Star;
                        break;
                    }
                case 3:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_3Star;
                        break;
                    }
                case 4:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_4Star;
                        break;
                    }
                case 5:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_5Star;
                        break;
                    }
                case 6:
                    {
                        RemoveCost = characterEquipmentInventoryWidget.ConstantBalancingModel.RelicRemoveCost_6Star;
                        break;
                    }
            }

            return RemoveCost;
        }
    }
}
