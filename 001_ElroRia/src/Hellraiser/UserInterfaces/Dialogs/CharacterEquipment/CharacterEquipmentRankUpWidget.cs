/*
 * Drives the rank-up screen for one equipment item. The player fills numbered sacrifice slots with
 * items from the main equipment list or with paid locks, and watches the upgrade chance, rewards
 * and costs update. On confirmation it sends a rank-up request. When the server answers, it plays
 * an elimination animation that ends on one winning slot, then shows a results popup. Initialize
 * must run before UpdateEquipmentItem, which sets the item every other method reads. Three fields
 * hold the pending choice: an inventory item, a source slot, or lock mode. ResetState clears all
 * three. While the animation flag is set, the click handlers return without acting.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using ElroRia.SimpleLogger;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Account.VOs;
using System;
using DG.Tweening;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using Core.Localization;
using ElroRia.RockyCore.ProtobufNet.Commands;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    /// <summary>
    /// The balancing model, callbacks and message signal come from the dialog passed to Initialize,
    /// so the forwarding properties below throw until that call has run.
    /// </summary>
    public class CharacterEquipmentRankUpWidget
        : Widget
    {
        /// <summary>
        /// Colour applied to every slot by HighlightAllSlots while a move or lock target can be
        /// picked.
        /// </summary>
        [SerializeField]
        private Color availableSlotsColor;

        /// <summary>
        /// Colour that marks the one slot picked as the source of a move or swap.
        /// </summary>
        [SerializeField]
        private Color selectedSlotsColor;

        /// <summary>
        /// Overlay whose colour is tweened during the result animation; it is active only while
        /// that animation runs.
        /// </summary>
        [SerializeField]
        private Image animationBlocker;

        /// <summary>
        /// Target colour of the blocker's fade-in; AfterBlockerFadeIn reuses its RGB with alpha 0
        /// to fade it out.
        /// </summary>
        [SerializeField]
        private Color animationBlockerFadeInColor;

        /// <summary>
        /// Colour every child Image of a discarded slot tweens to; the previous colours are kept in
        /// ImagesToResetAfterAnimation.
        /// </summary>
        [SerializeField]
        private Color slotFadeInColor;

        /// <summary>
        /// DeactiveAllSlotEffects leaves this root active and turns off only its children.
        /// </summary>
        [SerializeField]
        private GameObject SlotsEffectContainerRoot;

        /// <summary>
        /// One container per slot, in the same order as rankUpSlotWidgets; each must carry a
        /// ParticleSystem, which is fetched with GetComponent.
        /// </summary>
        [SerializeField]
        private List<GameObject> SlotEffectContainers;

        [SerializeField]
        private ParticleSystem NonChoosenSlotEffect;

        /// <summary>
        /// DeactiveAllSlotEffects turns this root off; DoSuccessOrFail turns it back on for the
        /// winning slot.
        /// </summary>
        [SerializeField]
        private GameObject SlotsSuccessEffectContainerRoot;

        /// <summary>
        /// One container per slot, indexed like rankUpSlotWidgets; only the winner's entry is shown
        /// and scaled.
        /// </summary>
        [SerializeField]
        private List<GameObject> SlotSuccessEffectContainers;

        [SerializeField]
        private ParticleSystem ChoosenSlotEffect;

        [SerializeField]
        protected TextMeshProUGUI prefixText;
        
        [SerializeField]
        protected TextMeshProUGUI nameText;
        
        private UIManager uiManager;
        private InventoryEquipmentItemWidget inventoryEquipmentItemWidget;
        /// <summary>
        /// Filled by InitSlots; a slot's list index is also its index into both effect lists and
        /// its number minus one.
        /// </summary>
        private List<RankUpSlotWidget> rankUpSlotWidgets;
        private EquipmentRankupLockSlotsWidget rankupLockSlotsWidget;
        private EquipmentUpgradeDetailsWidget equipmentUpgradeDetailsWidget;
        
        private CharacterEquipmentDialog characterEquipmentDialog;
        private MainEquipmentListWidget mainEquipmentListWidget;
        private UIButton removeButton;
        private UIButton clearButton;
        private UICostButton selectedItemUpgradeButton;
        private UIButton selectedItemIdentifyButton;
        
        // Reset/State management
        private EquipmentItemVO selectedInventoryItem;
        private EquipmentIconComponent selectedIcon;
        private RankUpSlotWidget selectedRankUpSlotWidget;
        
        private EquipmentIconComponent selectedItemIcon;
        private EquipmentAbilityDetailsWidget selectedItemDetails;
        
        private bool isLockSelected;
        /// <summary>
        /// Cap on locked slots, checked by per-slot locking, lock-all-remaining and the cost text.
        /// </summary>
        private int MAX_LOCKS = 4;
        /// <summary>
        /// Copy of the item taken just before the rank-up request; the results popup receives it
        /// next to the server result.
        /// </summary>
        private EquipmentItemVO clonnedItemVO;
        
        //AnimatorTest
        private Dictionary<Image, Color> ImagesToResetAfterAnimation = new Dictionary<Image, Color>();
        /// <summary>
        /// Queue read from the front by DoNextFailedSlot: the shuffled losing slots, with the
        /// winning slot appended last.
        /// </summary>
        private List<RankUpSlotWidget> slotsToAnimate = new List<RankUpSlotWidget>();
        /// <summary>
        /// Item being ranked up, set by UpdateEquipmentItem; OnItemClick declares a local of the
        /// same name that hides this field.
        /// </summary>
        private EquipmentItemVO equipmentItem;
        /// <summary>
        /// Set in DoResultAnimation and cleared in AfterBlockerFadeIn; while set, slot, item, lock,
        /// remove, clear, rank-up and identify clicks do nothing.
        /// </summary>
        private bool animationRunning;
        /// <summary>
        /// Server result and winning slot are kept here because the animation runs across several
        /// tween callbacks.
        /// </summary>
        private RankUpEquipItemVO rankUpResultsHolder;
        private RankUpSlotWidget rankUpResultsSelectedSlotWidget;
        /// <summary>
        /// Number of child image fades still running for the slot being removed; ChildFadeComplete
        /// moves on when it reaches zero.
        /// </summary>
        private int childfading;

        /// <summary>
        /// Uses activeInHierarchy, so this is false when a parent is inactive, even if this object
        /// itself is active.
        /// </summary>
        public bool IsActive { get { return gameObject.activeInHierarchy; } }

        private EquipmentBalancingModel equipmentBalancingModel
        {
            get { return characterEquipmentDialog.EquipmentBalancingModel; }
        }

        private CharacterManagementCallbacks characterManagementCallbacks
        {
            get { return characterEquipmentDialog.CharacterManagementCallbacks; }
        }

        private SendProtoNetMessageSignal sendProtoNetMessageSignal
        {
            get { return characterEquipmentDialog.SendProtoNetMessageSignal; }
        }

        public void Initialize(MainEquipmentListWidget pMainEquipmentListWidget, CharacterEquipmentDialog pCharacterEquipmentDialog)
        {

            // Resolves the UI manager used for the error, identify and result popups.
            uiManager = Things.Get<UIManager>();
            
            mainEquipmentListWidget = pMainEquipmentListWidget;
            // Must be assigned before the lines below, because characterManagementCallbacks and
            // equipmentBalancingModel read through this dialog.
            characterEquipmentDialog = pCharacterEquipmentDialog;


            // Inventory container

            List<InventoryEquipmentItemWidget> inventoryEquipmentItemWidgets = GetAllWidgetInstances<InventoryEquipmentItemWidget>();
            // Takes the first instance found; an empty list throws here.
            inventoryEquipmentItemWidget = inventoryEquipmentItemWidgets[0]; // There can only be one
            
            inventoryEquipmentItemWidget.SetInjections(this.rectTransform(), characterManagementCallbacks, equipmentBalancingModel);
            inventoryEquipmentItemWidget.Init(null, null, null, false, false);

            // All UI items for when an item is selected

            selectedItemIcon = GetWidgetByContainerName<EquipmentIconComponent>("SelectedItemIconContainer");
            selectedItemDetails = GetWidgetByContainerName<EquipmentAbilityDetailsWidget>("SelectedInventoryItemContainer");
            selectedItemDetails.Init();

            // The container must hold a UICostButton, since the as cast yields null for any other
            // button type and the next line would throw.
            selectedItemUpgradeButton = GetButtonByContainerName("SelectedInventoryItemUpgradeButtonContainer") as UICostButton;
            selectedItemUpgradeButton.interactable = true;
            // A click only starts the purchase flow via OnRankUp; a confirmed purchase calls
            // OnRankUpConfirmed. The cost starts at 0 and UpdateButtons replaces it.
            selectedItemUpgradeButton.onClick.AddListener(OnRankUp);
            selectedItemUpgradeButton.Initialize(new CostVO(0), OnRankUpConfirmed, this.rectTransform(), 21, Localize.Text("equipmentDialog_upgradeButton") + "\n");

            selectedItemIdentifyButton = GetButtonByContainerName("SelectedInventoryItemIdentifyButtonContainer");
            selectedItemIdentifyButton.text = Localize.Text("equipmentDialog_identifyButton");
            selectedItemIdentifyButton.interactable = true;
            selectedItemIdentifyButton.onClick.AddListener(OnIdentifyClicked);

            equipmentUpgradeDetailsWidget = GetWidgetInstance<EquipmentUpgradeDetailsWidget>();
            equipmentUpgradeDetailsWidget.Init();

            rankupLockSlotsWidget = GetWidgetInstance<EquipmentRankupLockSlotsWidget>();
            // The lock panel's lock-all button calls back into OnLockRemainingSlotsClicked.
            rankupLockSlotsWidget.Init(OnLockRemainingSlotsClicked, equipmentBalancingModel);

            // init all buttons

            if (removeButton == null)
            {
                removeButton = GetButtonByContainerName("RemoveButtonContainer");
                removeButton.text = Localize.Text("equipmentDialog_removeButton");
                removeButton.interactable = false;
            }
            
            if (clearButton == null)
            {
                clearButton = GetButtonByContainerName("ClearButtonContainer");
                clearButton.text = Localize.Text("equipmentDialog_clearButton");
            }
            
            // Server replies to rank-up and identify requests arrive through these callbacks;
            // OnDestroy removes the same four listeners.
            characterManagementCallbacks.RankUpEquipmentSuccessCallback.AddListener(OnRankUpEquipmentSuccessCallback);
            characterManagementCallbacks.RankUpEquipmentFailCallback.AddListener(OnRankUpEquipmentFailedCallback);
            characterManagementCallbacks.IdentifyEquipmentSuccessCallback.AddListener(OnIdentifyEquipmentSuccessCallback);
            characterManagementCallbacks.IdentifyEquipmentFailCallback.AddListener(OnIdentifyEquipmentFailedCallback);
            
            removeButton.onClick.AddListener(OnRemoveButtonClick);
            clearButton.onClick.AddListener(OnClearButtonClick);
            
            // Slot widgets are gathered last; until then GetLockedCount returns 0 and the other
            // slot loops would throw.
            InitSlots();
        }

        /// <summary>
        /// Shows a new target item and takes it out of the main list so it is not offered as its
        /// own sacrifice; Close adds it back if the inventory still has it.
        /// </summary>
        public void UpdateEquipmentItem(EquipmentItemVO pEquipmentItemVo)
        {
            equipmentItem = pEquipmentItemVo;

            selectedItemIcon.Init(equipmentItem.Stars, equipmentItem.GetItemLevel, equipmentItem.GetSlotType, equipmentItem.CollectorsId);
            selectedItemDetails.SetBaseStats(equipmentItem);
            selectedItemDetails.SetAbilityStats(equipmentItem);

            // Hides the blocker in case a previous animation left it on.
            animationBlocker.gameObject.SetActive(false);
            mainEquipmentListWidget.RemoveEntry(equipmentItem);
            mainEquipmentListWidget.DeselectCurrent();
            
            nameText.text = EquipmentItemVO.GetName(equipmentItem.CollectorsId);
            prefixText.text = equipmentBalancingModel.GetItemPrefix(equipmentItem);

            // ResetState ends with another UpdateControls, so the controls are refreshed twice
            // here.
            DeactiveAllSlotEffects();
            UpdateControls();
            ResetState();
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
            // Switches the help panel with visibility, so the bar opens the upgrade help only
            // while this widget is shown.
            characterEquipmentDialog.BarDisplayInformation.HelpPanelToOpen = active ? EHelpPanel.Relics_Upgrade : EHelpPanel.Relics_Relics;
        }

        /// <summary>
        /// Each step reads equipmentItem and the slot widgets, so it must not run before
        /// UpdateEquipmentItem.
        /// </summary>
        private void UpdateControls()
        {
            UpdatePotentialRewards();
            UpdateNextLockedSlotCostText();
            UpdateButtons();
            UpdateUpgradeChance();
        }

        private void UpdateButtons()
        {
            // The upgrade price is the total lock cost for the item's star count and the number of
            // locked slots; with no locks it is whatever the balancing model returns for zero.
            Currency cost = equipmentBalancingModel.GetTotalCostOfLockedSlots(equipmentItem.Stars, GetLockedCount());
            selectedItemUpgradeButton.UpdateCost(new CostVO(cost));

            // Rank-up needs at least one populated slot; identify stays enabled while any ability
            // of the item is still hidden.
            selectedItemUpgradeButton.interactable = GetNumberOfPopulatedSlots() > 0;
            selectedItemIdentifyButton.interactable = !equipmentItem.AreAllAbilitiesVisible;
        }

        private int GetNumberOfPopulatedSlots()
        {
            int count = 0;
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                if (rankUpSlotWidget.IsSlotPopulated)
                    count++;
            }

            return count;
        }

        private void UpdateSelectedItem()
        {
            selectedItemIcon.SetLevel(equipmentItem.GetItemLevel, 30);
            selectedItemDetails.SetBaseStats(equipmentItem);
            selectedItemDetails.SetAbilityStats(equipmentItem);
        }

        /// <summary>
        /// Slots are numbered from 1 in hierarchy order and all report clicks to OnSlotClick.
        /// </summary>
        private void InitSlots()
        {
            rankUpSlotWidgets = GetAllWidgetInstances<RankUpSlotWidget>();
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                rankUpSlotWidget.Init(i + 1, OnSlotClick);
            }
        }

        private void UpdatePotentialRewards()
        {
            // Both previews are computed by the balancing model from the item and the current slot
            // contents, so they change with every slot edit.
            equipmentUpgradeDetailsWidget.SetPossibleAbilitiesGained(equipmentItem, equipmentBalancingModel.GetChanceToUnlockNewAbility(equipmentItem, rankUpSlotWidgets));
            equipmentUpgradeDetailsWidget.SetPossibleStatImprovements(equipmentItem, equipmentBalancingModel.GetPossibleUpgradeAmounts(equipmentItem, rankUpSlotWidgets));
        }
        
        /// <summary>
        /// Detaches every listener Initialize attached; the callbacks are reached through the
        /// dialog reference.
        /// </summary>
        protected void OnDestroy()
        {
            if (removeButton != null)
            {
                removeButton.onClick.RemoveListener(OnRemoveButtonClick);
            }

            if(clearButton != null)
            {
                clearButton.onClick.RemoveListener(OnClearButtonClick);
            
            }
            characterManagementCallbacks.IdentifyEquipmentSuccessCallback.RemoveListener(OnIdentifyEquipmentSuccessCallback);
            characterManagementCallbacks.IdentifyEquipmentFailCallback.RemoveListener(OnIdentifyEquipmentFailedCallback);
            characterManagementCallbacks.RankUpEquipmentSuccessCallback.RemoveListener(OnRankUpEquipmentSuccessCallback);
            characterManagementCallbacks.RankUpEquipmentFailCallback.RemoveListener(OnRankUpEquipmentFailedCallback);
        }
       

        /// <summary>
        /// Empty slots act as drop targets; locked or filled slots can be a target, a swap partner
        /// or a new source. Controls are refreshed after either case.
        /// </summary>
        private void OnSlotClick(RankUpSlotWidget pRankUpSlotWidget)
        {
            if (animationRunning)
                return;
            if (pRankUpSlotWidget.IsSlotEmpty)
                ResolveClickOnEmptySlot(pRankUpSlotWidget);
            else
                ResolveClickOnItemSlot(pRankUpSlotWidget);
            
            UpdateControls();
        }

        /// <summary>
        /// Resolved by priority: lock mode, then a held inventory item, then a source slot; with
        /// nothing selected the click does nothing. Lock mode does not reset, so several empty
        /// slots can be locked in a row until MAX_LOCKS is reached.
        /// </summary>
        private void ResolveClickOnEmptySlot(RankUpSlotWidget pRankUpSlotWidget)
        {
            if (isLockSelected)
            {
                if (GetLockedCount() < MAX_LOCKS)
                {
                    pRankUpSlotWidget.SetLockItem();
                }
            } 
            else if (selectedInventoryItem != null)
            {
                pRankUpSlotWidget.SetNewItem(selectedInventoryItem);
                mainEquipmentListWidget.RemoveEntry(selectedInventoryItem);
                ResetState();
            }
            else if(selectedRankUpSlotWidget != null)
            {
                if (selectedRankUpSlotWidget.IsLocked)
                {
                    pRankUpSlotWidget.SetLockItem();
                }
                else
                {
                    // Moves the source's content into the empty slot, either a lock or its item,
                    // then empties the source.
                    pRankUpSlotWidget.SetNewItem(selectedRankUpSlotWidget.EquipmentItem);
                }
                selectedRankUpSlotWidget.SetEmpty();
                ResetState();
            }
        }
        
        /// <summary>
        /// Priority here is lock mode, then source slot, then inventory item, then making this slot
        /// the source.
        /// </summary>
        private void ResolveClickOnItemSlot(RankUpSlotWidget pRankUpSlotWidget)
        {
            if (isLockSelected)
            {
                if (GetLockedCount() < MAX_LOCKS)
                {
                    if (pRankUpSlotWidget.EquipmentItem != null)
                    {
                        // A displaced item goes back to the main list before the slot is locked.
                        mainEquipmentListWidget.AddEntry(pRankUpSlotWidget.EquipmentItem, false);
                    }
                    pRankUpSlotWidget.SetLockItem();
                }
            }
            else if (selectedRankUpSlotWidget != null)
            {
                //Same item
                if (selectedRankUpSlotWidget == pRankUpSlotWidget ||
                    selectedRankUpSlotWidget.EquipmentItem == pRankUpSlotWidget.EquipmentItem)
                {
                    // Clicking the source slot again, or a slot with the same item, only flips its
                    // highlight; ResetState below then clears the selection.
                    selectedRankUpSlotWidget.InvertHighlight();
                }
                else
                {
                    // Swap. The source's content is saved first because the source is overwritten
                    // before the target. A null item marks a locked source. Example: source A
                    // holds X and target B is locked, so A becomes locked and B receives X.
                    EquipmentItemVO selectedRankUpSlotWidgetEquipment = selectedRankUpSlotWidget.EquipmentItem;
                    //Target was locked
                    if (pRankUpSlotWidget.IsLocked)
                    {
                        selectedRankUpSlotWidget.SetLockItem();
                    }
                    else
                    {
                        selectedRankUpSlotWidget.SetNewItem(pRankUpSlotWidget.EquipmentItem);
                    }
                    
                    //Original selected was locked
                    if (selectedRankUpSlotWidgetEquipment == null)
                    {
                        pRankUpSlotWidget.SetLockItem();
                    }
                    else
                    {
                        pRankUpSlotWidget.SetNewItem(selectedRankUpSlotWidgetEquipment);
                    }
                }   
                ResetState();
            }
            else if (selectedInventoryItem != null)
            {
                // The displaced item returns to the list; a displaced lock is simply dropped.
                if (!pRankUpSlotWidget.IsLocked)
                {
                    mainEquipmentListWidget.AddEntry(pRankUpSlotWidget.EquipmentItem, false);
                }
                mainEquipmentListWidget.RemoveEntry(selectedInventoryItem);
                pRankUpSlotWidget.SetNewItem(selectedInventoryItem);
                ResetState();
            }
            else
            {
                // Just set the target
                ResetState();
                // Nothing was held, so this slot becomes the source. Every slot lights in the
                // available colour, this one in the selected colour, and Remove becomes usable.
                selectedRankUpSlotWidget = pRankUpSlotWidget;
                HighlightAllSlots(true);
                selectedRankUpSlotWidget.Highlight(true, selectedSlotsColor);
                removeButton.interactable = true;
            }
        }

        public void DeselectCurrentView()
        {
            if (selectedIcon != null)
                selectedIcon.SetSelection(false);
        }
        
        /// <summary>
        /// Called for a main-list entry. It first leaves lock mode and then clears the previous
        /// icon's selection. The entry's IsSelected decides between holding its item and dropping
        /// any held item.
        /// </summary>
        public void OnItemClick(EquipmentIconComponent pEntry)
        {
            if (animationRunning)
                return;
            
            if (isLockSelected)
            {
                mainEquipmentListWidget.ToggleOffLock();
                SelectLock(false);
            }
            
            // Deselect whatever is selected
            DeselectCurrentView();
            
            // Check if we are showing this item (Selected)
            // Or showing nothing (Unselected)
            EquipmentItemVO equipmentItem = (EquipmentItemVO)pEntry.data;
            if (pEntry.IsSelected)
            {
                EquipmentItemVO previousItem = selectedInventoryItem; 
                selectedInventoryItem = equipmentItem;
                selectedIcon = pEntry;

                // The second argument is passed as true only when one inventory item replaces
                // another.
                if (previousItem == null)
                {
                    inventoryEquipmentItemWidget.SetNewItem(selectedInventoryItem);
                }
                else
                {
                    inventoryEquipmentItemWidget.SetNewItem(selectedInventoryItem, true);
                }
                
                HighlightAllSlots(true);
                
            }
            else
            {
                selectedInventoryItem = null;
                selectedIcon = null;
                inventoryEquipmentItemWidget.Reset();
                HighlightAllSlots(false);
            }
        }
        
        private void HighlightAllSlots (bool pEnable)
        {
            for (int i = 0; i < rankUpSlotWidgets.Count; i++) 
            {
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                rankUpSlotWidget.Highlight(pEnable, availableSlotsColor);
            }
        }
        
        /// <summary>
        /// Clears every selection mode and its visuals. The list's lock toggle is switched off only
        /// if lock mode was on. Ends with UpdateControls, so callers get refreshed controls.
        /// </summary>
        private void ResetState()
        {
            selectedInventoryItem = null;
            selectedRankUpSlotWidget = null;
            HighlightAllSlots(false);
            
            if (isLockSelected)
            {
                mainEquipmentListWidget.ToggleOffLock(true);
            }
            
            isLockSelected = false;
            removeButton.interactable = false;
            DeselectCurrentView();
            selectedIcon = null;
            inventoryEquipmentItemWidget.Reset();
            UpdateControls();
        }

        private void OnRemoveButtonClick()
        {
            if (animationRunning)
                return;
            
            // Relies on a source slot being selected; the button is interactable only after one is
            // chosen and ResetState disables it again.
            if (!selectedRankUpSlotWidget.IsLocked)
            {
                mainEquipmentListWidget.AddEntry(selectedRankUpSlotWidget.EquipmentItem, false);
            }
            selectedRankUpSlotWidget.SetEmpty();
            ResetState();
        }

        private void OnClearButtonClick()
        {
            if (animationRunning)
                return;
            
            // Items in unlocked populated slots return to the list; every slot, locks included, is
            // then emptied.
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                RankUpSlotWidget rankupSlotWidget = rankUpSlotWidgets[i];
                if (!rankupSlotWidget.IsLocked && rankupSlotWidget.IsSlotPopulated)
                {
                    mainEquipmentListWidget.AddEntry(rankupSlotWidget.EquipmentItem, false);
                }
                rankupSlotWidget.SetEmpty();
            }
            ResetState();
        }
        
        private void SelectLock(bool isSelected)
        {
            isLockSelected = isSelected;
            
            if (isLockSelected)
            {
                rankupLockSlotsWidget.Show();
            }
            else
            {
                rankupLockSlotsWidget.Hide();
            }
        }
  
        /// <summary>
        /// Toggles from the widget's own flag rather than isOn. The flag is read before ResetState
        /// because ResetState sets it to false. Example: if lock mode was on, the list toggle is
        /// switched off and the mode stays off.
        /// </summary>
        public void OnLockClicked(bool isOn)
        {
            if (animationRunning)
                return;
            
            bool wasSelected = isLockSelected;
            // Reset regardless
            ResetState();
            
            // Update 
            isLockSelected = !wasSelected;
            mainEquipmentListWidget.DeselectCurrent();
            SelectLock(isLockSelected);
            HighlightAllSlots(isLockSelected);
        }

        /// <summary>
        /// Locks empty, unlocked slots in list order until MAX_LOCKS is reached. Example: with one
        /// lock already set and MAX_LOCKS at 4, the first three empty slots are locked and the rest
        /// stay empty.
        /// </summary>
        private void OnLockRemainingSlotsClicked()
        {
            if (animationRunning)
                return;
            
            ResetState();
            int lockedCount = GetLockedCount();
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                if (rankUpSlotWidget.IsSlotEmpty && !rankUpSlotWidget.IsLocked && lockedCount < MAX_LOCKS)
                {
                    rankUpSlotWidget.SetLockItem();
                    lockedCount++;
                }
            }
            UpdateControls();

            if (rankupLockSlotsWidget.isShown)
            {
                rankupLockSlotsWidget.Hide();
            }
        }
        
        private int GetLockedCount()
        {
            int lockedCount = 0;
            // Returns 0 when the slots have not been gathered yet.
            if (rankUpSlotWidgets != null)
            {
                for (int i = 0; i < rankUpSlotWidgets.Count; i++)
                {
                    RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                    if (rankUpSlotWidget.IsLocked)
                        lockedCount++;
                }
            }

            return lockedCount;
        }

        /// <summary>
        /// Below the cap, shows the price of the next lock, lockedCount + 1, and the difference
        /// between the total for MAX_LOCKS locks and the total for the current count. Example: with
        /// one lock, that is the cost of four locks minus the cost of one. At the cap, it shows the
        /// max-locks text and a zero amount.
        /// </summary>
        private void UpdateNextLockedSlotCostText()
        {
            int lockedCount = GetLockedCount();
            if (lockedCount < MAX_LOCKS)
            {
                string img = CurrencyHelper.GetInlineIconName(2);
                string imgtxt = $"<sprite name={img}>";
                mainEquipmentListWidget.UpdateLockPriceTxt(imgtxt  + equipmentBalancingModel.GetSlotLockCost(equipmentItem.Stars, lockedCount + 1).Amount);
                long savings = equipmentBalancingModel.GetTotalCostOfLockedSlots(equipmentItem.Stars, MAX_LOCKS).Amount
                               - equipmentBalancingModel.GetTotalCostOfLockedSlots(equipmentItem.Stars, lockedCount).Amount;
                
                rankupLockSlotsWidget.UpdateLockAllRemainingText(true, savings);
            }
            else
            {
                mainEquipmentListWidget.UpdateLockPriceTxt(Localize.Text("equipmentDialog_maxLocksReached"));
                rankupLockSlotsWidget.UpdateLockAllRemainingText(false, 0);
            }
        }

        /// <summary>
        /// Chance is the number of non-empty slots divided by all slots. Example: 3 of 6 gives 0.5.
        /// It is 0 whenever no slot is populated, whatever the other count says.
        /// </summary>
        private void UpdateUpgradeChance()
        {
            int count = 0;
            int totalPopulatedSlots = 0;
            int totalNumberOfSlots = rankUpSlotWidgets.Count;
            for (int i = 0; i < totalNumberOfSlots; i++)
            {
                if (!rankUpSlotWidgets[i].IsSlotEmpty)
                    count++;
                if (rankUpSlotWidgets[i].IsSlotPopulated)
                    totalPopulatedSlots++;
            }

            // Fix for issue where we could divide over 0 since we need one locked block to start a rank up procedure
            float chance;
            if (totalPopulatedSlots == 0)
            {
                chance = 0f; 
            }
            else
            {
                chance = (float)count / (float)totalNumberOfSlots;
            }
            
            equipmentUpgradeDetailsWidget.SetUpgradeChance(chance);
        }
        
        /// <summary>
        /// Builds one sacrifice entry per slot in slot order, so the server sees the slot
        /// positions. Locked slots are flagged disabled, and slots holding an item carry its id.
        /// </summary>
        private void OnRankUpConfirmed(Currency expectedHC1Cost)
        {
            int lockedCount = 0;
            List<EquipmentSacrifice> equipmentSacrifices = new List<EquipmentSacrifice>();
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                EquipmentSacrifice equipmentSacrifice = new EquipmentSacrifice();
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                if (rankUpSlotWidget.IsLocked)
                {
                    equipmentSacrifice.isDisabled = true;
                    lockedCount++;
                }

                if (rankUpSlotWidget.EquipmentItem != null)
                {
                    equipmentSacrifice.equipmentItemId = rankUpSlotWidget.EquipmentItem.GetItem.id;
                }
                equipmentSacrifices.Add(equipmentSacrifice);
            }
            // Snapshot taken before the request, so the results popup can show the item as it was
            // before the server changed it.
            clonnedItemVO = equipmentItem.Clone();
            // The paid amount is recomputed from the current lock count and sent as an int.
            sendProtoNetMessageSignal.Dispatch(RankUpEquipmentServerCommand.CreateRequest(equipmentItem.GetItem.id, (int)equipmentBalancingModel.GetTotalCostOfLockedSlots(equipmentItem.Stars, GetLockedCount()).Amount, equipmentSacrifices));
        }
        
        private void OnRankUp()
        {
            if (animationRunning)
                return;
            selectedItemUpgradeButton.TriggerPurchaseFlow();
        }

        /// <summary>
        /// A positive sacrifice id names the winning item, and the slot holding it becomes the
        /// animation target; if no slot holds it, no animation starts. Otherwise the winner is
        /// drawn from the slots with no item. Random.Range with int bounds excludes the maximum, so
        /// the index runs 0 to Count - 1.
        /// </summary>
        private void OnRankUpEquipmentSuccessCallback(RankUpEquipItemVO pRankUpEquipItemVO)
        {
            Debug.Log($"OnRankUpEquipmentSuccessCallback SelectedSacrificeItemId: {pRankUpEquipItemVO.SelectedSacrificeItemId} obtain product: {pRankUpEquipItemVO.TyrannyEarned}");
            if (pRankUpEquipItemVO.SelectedSacrificeItemId > 0)
            {
                for (int i = 0; i < rankUpSlotWidgets.Count; i++)
                {
                    if (rankUpSlotWidgets[i].EquipmentItem != null && rankUpSlotWidgets[i].EquipmentItem.GetItem.id == pRankUpEquipItemVO.SelectedSacrificeItemId)
                    {
                        DoResultAnimation(rankUpSlotWidgets[i],pRankUpEquipItemVO);
                        break;
                    }
                }
            }
            else
            {
                List<RankUpSlotWidget> emptySlotsList = new List<RankUpSlotWidget>();
                for (int i = 0; i < rankUpSlotWidgets.Count; i++)
                {
                    if (rankUpSlotWidgets[i].EquipmentItem == null)
                    {
                        emptySlotsList.Add(rankUpSlotWidgets[i]);
                    }
                }
                DoResultAnimation(emptySlotsList[UnityEngine.Random.Range(0, (emptySlotsList.Count))],pRankUpEquipItemVO);
            }
        }

        private void OnRankUpEquipmentFailedCallback(int pError)
        {
            // Server errors go to a shared error popup keyed by the code and are logged.
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
            LoggerUtil.LogError(LoggerTags.SYSTEM, $"OnRankUpEquipmentFailedCallback: {pError}");
        }

        #region Identify

        private void OnIdentifyClicked()
        {
            if (animationRunning)
                return;
            // Identify asks for confirmation first; only OnIdentifyConfirmed sends a request.
            uiManager.Show(UiElementNames.EQUIPMENT_IDENTIFY_CONFIRMATION_POPUP, new EquipmentIdentifyConfirmationPopupVO(equipmentItem, OnIdentifyConfirmed, OnIdentifyCanceled), characterEquipmentDialog.rectTransform());
        }
        
        private void OnIdentifyConfirmed(Currency expectedHC1Cost)
        {
            // Sends the item id with the cost the popup confirmed.
            sendProtoNetMessageSignal.Dispatch(IdentifyEquipmentServerCommand.CreateRequest(equipmentItem.GetItem.id, expectedHC1Cost));
        }
        
        private void OnIdentifyCanceled()
        {
            
        }
        
        private void OnIdentifyEquipmentSuccessCallback(IdentifyEquipItemVO pIdentify)
        {
            // Refreshes the details and controls so newly shown abilities appear and the identify
            // button can turn off.
            UpdateSelectedItem();
            UpdateControls();
        }

        private void OnIdentifyEquipmentFailedCallback(int pError)
        {
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
            LoggerUtil.LogError(LoggerTags.SYSTEM, $"OnIdentifyEquipmentFailedCallback: {pError}");
        }
        #endregion
        
        /// <summary>
        /// Blocks input and stores the result for the callback chain. The losing slots are shuffled
        /// with a Fisher-Yates pass, where Random.Range(i, Count) picks from i to Count - 1. The
        /// winner is appended last, so it is reached only after every loser has faded. The
        /// blocker's 0.5 s fade-in then starts the chain.
        /// </summary>
        private void DoResultAnimation(RankUpSlotWidget rankUpSlotWidget, RankUpEquipItemVO pRankUpEquipItemVO)
        {
            animationRunning = true;
            rankUpResultsHolder = pRankUpEquipItemVO;
            rankUpResultsSelectedSlotWidget = rankUpSlotWidget;
            animationBlocker.gameObject.SetActive(true);
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                if (rankUpSlotWidgets[i] != rankUpSlotWidget)
                {
                    slotsToAnimate.Add(rankUpSlotWidgets[i]);
                }
            }
            for (int i = 0; i < slotsToAnimate.Count; i++)
            {
                RankUpSlotWidget tmp = slotsToAnimate[i];
                int rnd = UnityEngine.Random.Range(i, slotsToAnimate.Count);
                slotsToAnimate[i] = slotsToAnimate[rnd];
                slotsToAnimate[rnd] = tmp;
            }
            slotsToAnimate.Add(rankUpSlotWidget);
            
            DeactiveAllSlotEffects();
            animationBlocker.DOColor(animationBlockerFadeInColor, 0.5f).OnComplete(DoNextFailedSlot);
        }

        /// <summary>
        /// Resets both effect groups so no earlier run's particles or success glow stay visible.
        /// </summary>
        private void DeactiveAllSlotEffects()
        {
            SlotsEffectContainerRoot.gameObject.SetActive(true);
            for (int i = 0; i < SlotEffectContainers.Count; i++)
            {
                SlotEffectContainers[i].gameObject.SetActive(false);
            }
            
            SlotsSuccessEffectContainerRoot.gameObject.SetActive(false);
            for (int i = 0; i < SlotSuccessEffectContainers.Count; i++)
            {
                SlotSuccessEffectContainers[i].gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// Takes the next queued slot. A losing slot plays its particle effect once from the start,
        /// is emptied, and fades each child image. The next slot starts only when the last fade
        /// reports back through ChildFadeComplete. The winning slot, queued last, ends the loop.
        /// </summary>
        private void DoNextFailedSlot()
        {
            RankUpSlotWidget rankUpSlotWidget = slotsToAnimate[0];
            slotsToAnimate.RemoveAt(0);
            // The list position selects the matching effect container, so SlotEffectContainers
            // must line up with rankUpSlotWidgets.
            int index = rankUpSlotWidgets.IndexOf(rankUpSlotWidget);
            if (rankUpSlotWidget != rankUpResultsSelectedSlotWidget)
            {
                GameObject slotEffectContainer = SlotEffectContainers[index];
                slotEffectContainer.gameObject.SetActive(true);
                ParticleSystem particleSystem = slotEffectContainer.GetComponent<ParticleSystem>();
                particleSystem.time = 0f;
                particleSystem.loop = false;
                particleSystem.Play();
                rankUpSlotWidget.SetEmpty();
                // Reset for each slot, then raised once per child image whose fade will report
                // back.
                childfading = 0;
                Image[] images = rankUpSlotWidget.GetComponentsInChildren<Image>();
                foreach (Image tmpimg in images)
                {
                    childfading++;
                    ImagesToResetAfterAnimation[tmpimg] = new Color(tmpimg.color.r,tmpimg.color.g,tmpimg.color.b,tmpimg.color.a);
                    tmpimg.DOColor(slotFadeInColor, 0.5f).OnComplete(ChildFadeComplete);
                }
            }
            else
            {
                DoSuccessOrFail();
            }
        }

        private void ChildFadeComplete()
        {
            childfading--;
            if (childfading == 0)
            {
                DoNextFailedSlot();
            }
        }
        
        /// <summary>
        /// Shows the winner's success container, replays its normal particle effect, and scales the
        /// container to 1.8 over 0.6 s before ScaleBackDown. If the winner is not in the slot list,
        /// it goes straight to fading the blocker.
        /// </summary>
        private void DoSuccessOrFail()
        {
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                if (rankUpSlotWidgets[i] == rankUpResultsSelectedSlotWidget)
                {
                    SlotsSuccessEffectContainerRoot.gameObject.SetActive(true);
                    SlotSuccessEffectContainers[i].gameObject.SetActive(true);
                    SlotEffectContainers[i].GetComponent<ParticleSystem>().time = 0f;
                    SlotEffectContainers[i].GetComponent<ParticleSystem>().loop = false;
                    SlotEffectContainers[i].GetComponent<ParticleSystem>().Play();
                    SlotSuccessEffectContainers[i].transform.DOScale(new Vector3(1.8f, 1.8f,1f), 0.6f).SetEase(Ease.InOutBounce).OnComplete(ScaleBackDown);
                    return;
                }
            }
            FadeOutBlocker();
        }

        private void ScaleBackDown()
        {
            // Tweens the winning slot's own transform to unit scale over 0.4 s, then continues to
            // FadeOutBlocker.
            rankUpResultsSelectedSlotWidget.transform.DOScale(new Vector3(1f, 1f,1f), 0.4f).SetEase(Ease.InBounce).OnComplete(FadeOutBlocker);
        }

        private void FadeOutBlocker()
        {
            // The blocker already has this colour from the fade-in, so this tween acts as a 0.75 s
            // hold before AfterBlockerFadeIn.
            animationBlocker.DOColor(animationBlockerFadeInColor, 0.75f).OnComplete(AfterBlockerFadeIn);
        }
        
        /// <summary>
        /// Restores the faded images, fades the blocker to transparent, and opens the results
        /// popup. The success flag is true when the server named a sacrifice item. Input is
        /// unblocked here, while the blocker is still fading out.
        /// </summary>
        private void AfterBlockerFadeIn()
        {
            foreach (var item in ImagesToResetAfterAnimation)
            {
                item.Key.color = item.Value;
            }
            ImagesToResetAfterAnimation.Clear();
            animationBlocker.DOColor(new Color(animationBlockerFadeInColor.r,animationBlockerFadeInColor.g,animationBlockerFadeInColor.b,0f), 0.75f).OnComplete(AfterBlockerFadeOut);
            uiManager.Show(UiElementNames.EQUIPMENT_RANK_UP_RESULTS_POPUP, new EquipmentRankUpResultsPopupVO(rankUpResultsHolder.SelectedSacrificeItemId > 0, clonnedItemVO, rankUpResultsHolder,OnResultPopupClosed));
            animationRunning = false;
        }

        /// <summary>
        /// Returns sacrificed items to the list and empties the slots. The target item goes back
        /// into the list if the inventory model still reports it available; otherwise the list
        /// selection is cleared.
        /// </summary>
        public void Close()
        {
            OnClearButtonClick();
            if (characterEquipmentDialog.EquipmentInventoryModel.IsItemAvailable(equipmentItem))
            {
                mainEquipmentListWidget.AddEntry(equipmentItem, true);
            }
            else
            {
                mainEquipmentListWidget.SelectItem(null);
            }
            
            SetActive(false);
        }
        
        private void OnResultPopupClosed()
        {
            // When the item's secondary stats are maxed after the rank-up, the dialog switches to
            // the equip view.
            if (equipmentItem.AreSecondaryStatsMaxed)
            {
                characterEquipmentDialog.ShowRelicEquipContent();
            }
        }

        /// <summary>
        /// Empties every slot without returning any item to the list, then resets the selection and
        /// refreshes the controls and the item display.
        /// </summary>
        private void AfterBlockerFadeOut()
        {
            animationBlocker.gameObject.SetActive(false);
            for (int i = 0; i < rankUpSlotWidgets.Count; i++)
            {
                RankUpSlotWidget rankUpSlotWidget = rankUpSlotWidgets[i];
                rankUpSlotWidget.SetEmpty();
            }
            ResetState();
            UpdateControls();
            UpdateSelectedItem();
        }
    }
}
