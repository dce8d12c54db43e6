/*
 * Drives one hero's equipment panel: it shows the portrait, name, rank, attributes and equipment
 * slots, and lets the player select an inventory item to equip, swap, level up or rank up.
 * Initialize must run first, because it stores the hero, the owning dialog and the shared
 * equipment list, builds the child widgets and subscribes eight handlers to the dialog's
 * CharacterManagementCallbacks, which Destroy later removes. A click goes from OnItemClick to
 * ShowAvailableSlots, which sets slot highlighting and the item detail widget, and
 * EquipCurrentItem passes the selected item to the slots view to start equipping. Server results
 * come back through the callback handlers, which refresh attributes and clear the selection and
 * pick-and-drop state. The shared state is selectedIcon plus _isPickAndDropEnabled, which is
 * exposed through IsPickAndDropEnabled.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    internal class CharacterEquipmentInventoryVerticalWidget : Widget
    {
        [SerializeField] private Transform iconContainer;

        [SerializeField] private TMPro.TextMeshProUGUI characterNameText;
        [SerializeField] private TMPro.TextMeshProUGUI characterRankText;

        #region bound methods and properties

        /// <summary>
        /// activeInHierarchy is false whenever any parent is inactive, even if this object's own
        /// active flag is set.
        /// </summary>
        public bool IsActive
        {
            get { return gameObject.activeInHierarchy; }
        }

        /// <summary>
        /// Each forwarding property below reads through characterEquipmentDialog, so it throws
        /// NullReferenceException until Initialize has assigned the dialog.
        /// </summary>
        public CharacterManagementCallbacks CharacterManagementCallbacks
        {
            get { return characterEquipmentDialog.CharacterManagementCallbacks; }
        }

        public CharacterManagement.Commands.HeroUnequipItemPreServerSignal HeroUnequipItemPreServerSignal
        {
            get { return characterEquipmentDialog.HeroUnequipItemPreServerSignal; }
        }

        public BalancingData.Models.EquipmentBalancingModel EquipmentBalancingModel
        {
            get { return characterEquipmentDialog.EquipmentBalancingModel; }
        }

        public CharacterManagement.Commands.HeroEquipItemPreServerSignal HeroEquipItemPreServerSignal
        {
            get { return characterEquipmentDialog.HeroEquipItemPreServerSignal; }
        }

        public BalancingData.Models.ConstantBalancingModel ConstantBalancingModel
        {
            get { return characterEquipmentDialog.ConstantBalancingModel; }
        }

        public CharacterManagement.Commands.HeroSwapItemPreServerSignal HeroSwapItemPreServerSignal
        {
            get { return characterEquipmentDialog.HeroSwapItemPreServerSignal; }
        }

        public RectTransform ChracterEquipmentDialogRectTransform
        {
            get { return characterEquipmentDialog.rectTransform(); }
        }

        public bool IsPickAndDropEnabled
        {
            get { return _isPickAndDropEnabled; }
        }

        #endregion

        private UIManager uiManager;
        private EquipmentSlotsVerticalView equipmentSlotsView;
        private InventoryEquipmentItemWidget inventoryEquipmentItemWidget;
        private MainEquipmentListWidget mainEquipmentListWidget;
        private CharacterEquipmentDialog characterEquipmentDialog;
        private CharacterAttributesWidget characterAttributesWidget;
        /// <summary>
        /// The item the player last picked, or null when nothing is selected; it persists across
        /// SetActive toggles and is re-synchronised with the list on activation.
        /// </summary>
        private EquipmentIconComponent selectedIcon;
        /// <summary>
        /// False after Initialize and after every equip, swap or failure result; ShowAvailableSlots
        /// sets it from the clicked item's IsSelected.
        /// </summary>
        private bool _isPickAndDropEnabled;
        private UIButton openRelicsShopButton;
        private ActorDataModel hero;
        private TyranyRewardWidget tyrannyRewardWidget;

        /// <summary>
        /// The dialog must be assigned before any callback subscription below, because every
        /// subscription goes through characterEquipmentDialog.
        /// </summary>
        public void Initialize(ActorDataModel pHero, MainEquipmentListWidget pMainEquipmentListWidget,
            CharacterEquipmentDialog pCharacterEquipmentDialog)
        {
            hero = pHero;
            characterEquipmentDialog = pCharacterEquipmentDialog;
            mainEquipmentListWidget = pMainEquipmentListWidget;

            uiManager = Things.Get<UIManager>();

            Things.Get<IconFactory>().CreateCharacterIcon(hero, iconContainer.rectTransform());

            openRelicsShopButton = GetButtonByContainerName("BuyRelicsButtonContainer");
            openRelicsShopButton.onClick.AddListener(OpenRelicShopOnClick);
            openRelicsShopButton.text = Localize.Text("equipmentDialog_buy_relics_btn");

            // The unequip button is not kept in a field; the slots view receives it and owns its
            // behaviour.
            var unequipButton = GetButtonByContainerName("UnequipButtonContainer");

            equipmentSlotsView = GetWidgetInstance<EquipmentSlotsVerticalView>();
            // OnRankUp and OnLevelUp go to both the slots view and the detail widget, so both send
            // rank-up and level-up requests through the same dialog actions.
            equipmentSlotsView.Init(hero,this, unequipButton, OnRankUp, OnLevelUp);

            inventoryEquipmentItemWidget = GetWidgetInstance<InventoryEquipmentItemWidget>();
            // Injections are set before Init so the detail widget already has its callbacks and
            // balancing model when it initialises.
            inventoryEquipmentItemWidget.SetInjections(this.rectTransform(), characterEquipmentDialog.CharacterManagementCallbacks,
                characterEquipmentDialog.EquipmentBalancingModel);
            inventoryEquipmentItemWidget.Init(OnRankUp, OnLevelUp);

            characterAttributesWidget = GetWidgetInstance<CharacterAttributesWidget>();
            characterAttributesWidget.Init(hero, true);

            // Each handler added here has a matching RemoveListener in Destroy; a subscription
            // added here without that removal would keep firing after Destroy.
            characterEquipmentDialog.CharacterManagementCallbacks.HeroEquipItemSuccessCallback.AddListener(OnHeroEquipItemSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroEquipItemFailCallback.AddListener(OnHeroEquipItemFail);

            characterEquipmentDialog.CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.AddListener(
                OnHeroUnequipedItemSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroUnequipedItemFailCallback.AddListener(
                OnHeroUnequipedItemFail);

            characterEquipmentDialog.CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener(
                OnEquipmentItemUpgraded);
            characterEquipmentDialog.CharacterManagementCallbacks.IdentifyEquipmentSuccessCallback.AddListener(
                OnEquipmentItemIdentified);

            characterEquipmentDialog.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.AddListener(OnHeroSwapSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroSwapItemFailureCallback.AddListener(OnHeroSwapFailure);

            characterNameText.text = hero.Name;
            characterRankText.text = hero.Rank;

            // The equipment advisor trigger fires on every Initialize call, not only on the first.
            Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.Equipment);

            // Fetched now but shown only from OnEquipmentItemUpgraded when tyranny is earned.
            tyrannyRewardWidget = GetWidgetInstance<TyranyRewardWidget>();

            _isPickAndDropEnabled = false;
        }

        /// <summary>
        /// Destroy removes the same eight handlers that Initialize added, then tears down the slots
        /// view; the other child widgets are not destroyed here.
        /// </summary>
        public void Destroy()
        {
            characterEquipmentDialog.CharacterManagementCallbacks.HeroEquipItemSuccessCallback.RemoveListener(OnHeroEquipItemSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroEquipItemFailCallback.RemoveListener(OnHeroEquipItemFail);

            characterEquipmentDialog.CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.RemoveListener(
                OnHeroUnequipedItemSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroUnequipedItemFailCallback.RemoveListener(
                OnHeroUnequipedItemFail);

            characterEquipmentDialog.CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener(
                OnEquipmentItemUpgraded);
            characterEquipmentDialog.CharacterManagementCallbacks.IdentifyEquipmentSuccessCallback.RemoveListener(
                OnEquipmentItemIdentified);

            characterEquipmentDialog.CharacterManagementCallbacks.HeroSwapItemSuccessCallback.RemoveListener(OnHeroSwapSuccess);
            characterEquipmentDialog.CharacterManagementCallbacks.HeroSwapItemFailureCallback.RemoveListener(OnHeroSwapFailure);

            equipmentSlotsView.Destroy();
        }

        /// <summary>
        /// Deactivating only hides the object; activating also restores the selection and points
        /// the dialog's help panel at the relics page.
        /// </summary>
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
            if (active)
            {
                UpdateSelectedItem();
                characterEquipmentDialog.BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Relics_Relics;
            }
        }

        /// <summary>
        /// Update selected item
        /// </summary>
        private void UpdateSelectedItem()
        {
            // The list's current selection takes priority; if it has none, the previous
            // selectedIcon, possibly null, is passed back to the list unchanged.
            if (mainEquipmentListWidget.SelectedIcon != null)
            {
                selectedIcon = (EquipmentIconComponent)mainEquipmentListWidget.SelectedIcon;
            }
            mainEquipmentListWidget.SelectItem(selectedIcon);
        }


        /// <summary>
        /// On item click, if it is a new item then select it otherwise deselect it
        /// </summary>
        /// <param name="pEntry"></param>
        public void OnItemClick(EquipmentIconComponent pEntry)
        {
            // The previous selection is captured before it is visually deselected so the
            // comparison below still sees it. Clicking A with nothing selected stores A; clicking
            // A again unselects it, refreshes the slots from its IsSelected, and clears
            // selectedIcon. Clicking B while A is selected unselects A and stores B.
            EquipmentIconComponent oldItem = selectedIcon;

            if (selectedIcon != null)
            {
                selectedIcon.SetSelection(false);
            }

            // This method never calls SetSelection(true) on the new entry; ShowAvailableSlots
            // relies on the entry's own IsSelected state.
            if (oldItem != pEntry)
            {
                selectedIcon = pEntry;
                ShowAvailableSlots(selectedIcon);
            }
            else
            {
                // Slots are refreshed before selectedIcon is cleared, because ShowAvailableSlots
                // needs the item to switch highlighting off and reset the detail widget.
                ShowAvailableSlots(selectedIcon);
                selectedIcon = null;
            }
        }

        /// <summary>
        /// Deselect the current item in the list and in this view
        /// </summary>
        private void DeselectCurrentView()
        {
            // The list is deselected even when this view holds no selection, so the two can't stay
            // out of step.
            mainEquipmentListWidget.DeselectCurrent();
            if (selectedIcon == null)
            {
                return;
            }

            // deselect it
            selectedIcon.SetSelection(false);
            selectedIcon = null;
        }

        /// <summary>
        /// Start the process of equiping item through the equipment slots view
        /// </summary>
        /// <param name="equipmentItem"></param>
        /// <param name="equipOnSlot"></param>
        public void StartEquipItem(EquipmentItemVO equipmentItem, int equipOnSlot = -1)
        {
            // The default of -1 is passed through unchanged; the slots view decides which slot is
            // used.
            equipmentSlotsView.OnStartEquipItem(equipmentItem, equipOnSlot);
        }

        /// <summary>
        /// When we succeed at equiping the item we need to update the character attributes and deselect the current item
        /// </summary>
        /// <param name="item"></param>
        private void OnHeroEquipItemSuccess(EquipmentItemVO item)
        {
            // Init is called again on every result to rebuild the attribute display from the
            // hero's updated data.
            characterAttributesWidget.Init(hero, true);

            inventoryEquipmentItemWidget.Reset();

            SetPickAndDrop(false);

            DeselectCurrentView();
        }


        /// <summary>
        /// When we fail the equiping process we show the appropriate error to the player
        /// </summary>
        /// <param name="pError"></param>
        private void OnHeroEquipItemFail(int pError)
        {
            // The raw server error code goes straight into the popup; unlike swap failures, every
            // equip error is shown.
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError), null);

            inventoryEquipmentItemWidget.Reset();

            SetPickAndDrop(false);

            DeselectCurrentView();
        }


        /// <summary>
        /// When we succeed to unequip an item we update the character attributes and deselect the current item
        /// </summary>
        /// <param name="item"></param>
        private void OnHeroUnequipedItemSuccess(EquipmentItemVO item)
        {
            // Unlike equip success, this does not reset the detail widget or pick-and-drop.
            characterAttributesWidget.Init(hero, true);

            DeselectCurrentView();
        }

        /// <summary>
        /// On fail un equip we show a popup with the error 
        /// </summary>
        /// <param name="pError"></param>
        private void OnHeroUnequipedItemFail(int pError)
        {
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError), null);

            DeselectCurrentView();
        }


        /// <summary>
        /// Show available slots for the item we select
        /// </summary>
        /// <param name="item"></param>
        public void ShowAvailableSlots(EquipmentIconComponent item)
        {
            // A null icon, or one without data, leaves highlighting, the detail widget and
            // pick-and-drop untouched.
            if(item == null || item.data == null)
                return;

            // Pick-and-drop, slot highlighting and the detail widget all follow the same
            // IsSelected flag, so they switch on and off together.
            SetPickAndDrop(item.IsSelected);

            equipmentSlotsView.HighlightAll(item.IsSelected);
            if (item.IsSelected)
            {
                inventoryEquipmentItemWidget.SetNewItem((EquipmentItemVO) item.data);
            }
            else
            {
                inventoryEquipmentItemWidget.Reset();
            }
        }

        public void SetPickAndDrop(bool isEnable)
        {
            _isPickAndDropEnabled = isEnable;
        }

        /// <summary>
        /// Does nothing when no item is selected or the selected icon carries no data.
        /// </summary>
        public void EquipCurrentItem(int equipOnSlot = -1)
        {
            if (selectedIcon != null && selectedIcon.data != null)
            {
                StartEquipItem((EquipmentItemVO)selectedIcon.data, equipOnSlot);
            }
        }

        private void OnHeroSwapSuccess(EquipmentItemVO fromHero, EquipmentItemVO fromInventory, int toSlot)
        {
            characterAttributesWidget.Init(hero, true);

            // The slot is refreshed with fromInventory, the item that moved from the inventory
            // onto the hero.
            equipmentSlotsView.UpdateSlotView(fromInventory);

            mainEquipmentListWidget.DeselectCurrent();

            inventoryEquipmentItemWidget.Reset();

            SetPickAndDrop(false);

            DeselectCurrentView();
        }

        /// <summary>
        /// Fail of swap, show error only if the item doesn't match the faction
        /// </summary>
        /// <param name="error"></param>
        private void OnHeroSwapFailure(int error)
        {  
            // The int code is cast to ErrorCodes, and only the two faction mismatch codes open a
            // popup; any other swap failure ends silently with just the selection cleared.
            ErrorCodes tError = (ErrorCodes) error;
            switch (tError)
            {
                case ErrorCodes.EQUIPMENT_WRONG_CHARACTER_FACTION:
                case ErrorCodes.EQUIPMENT_WRONG_FACTION_TO_EQUIP:

                    uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(tError), null);

                    break;
            }
            SetPickAndDrop(false);
            DeselectCurrentView();
        }
        
        /// <summary>
        /// Sends the item id and the expected currency amount to the dialog's upgrade signal; the
        /// result returns through UpgradeEquipmentSuccessCallback to OnEquipmentItemUpgraded.
        /// </summary>
        private void OnLevelUp(BaseEquipmentItemWidget pInventoryEquipmentItemWidget, Currency expectedHC1amount)
        {
            characterEquipmentDialog.UpgradeEquipmentPreServerSignal.Dispatch(
                new UpgradeEquipmentVO(pInventoryEquipmentItemWidget.EquipmentItem.GetItem.id, expectedHC1amount));
        }

        private void OnEquipmentItemUpgraded(LevelUpEquipItemVO item)
        {
            characterAttributesWidget.Init(hero, true);
            inventoryEquipmentItemWidget.UpdateData();
            equipmentSlotsView.RefreshSlotContents();
            // The reward widget's parent is activated only when tyranny was earned; nothing here
            // hides it again.
            if (item.TyrannyEarned > 0)
            {
                tyrannyRewardWidget.transform.parent.gameObject.SetActive(true);
                tyrannyRewardWidget.Initialize(item.TyrannyEarned);
            }
        }

        /// <summary>
        /// Rank-up does not go through a server signal here; it asks the dialog to show its relic
        /// upgrade content for the item.
        /// </summary>
        private void OnRankUp(BaseEquipmentItemWidget pInventoryEquipmentItemWidget)
        {
            characterEquipmentDialog.ShowRelicUpgradeContent(pInventoryEquipmentItemWidget.EquipmentItem);
        }
        
        /// <summary>
        /// Refreshes attributes, the detail widget and the slots the same way as an upgrade, but
        /// with no reward step.
        /// </summary>
        private void OnEquipmentItemIdentified(IdentifyEquipItemVO identifiedItem)
        {
            characterAttributesWidget.Init(hero, true);
            inventoryEquipmentItemWidget.UpdateData();
            equipmentSlotsView.RefreshSlotContents();
        }


        /*
         * EVENT CALLBACKS
         *
         */

        /// <summary>
        /// Open relic shop dialog
        /// </summary>
        private void OpenRelicShopOnClick()
        {
            // Registered on the relic shop button in Initialize; the shop dialog is always opened
            // with the same two constructor arguments and a null third argument, as the error
            // popups are.
            uiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(25, 1), null);
        }
    }
}
