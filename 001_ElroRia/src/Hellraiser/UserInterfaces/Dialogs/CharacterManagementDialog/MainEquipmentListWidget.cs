/*
 * Shows the player's available equipment as a pooled, filterable and sortable icon list, and
 * drives the lock and sell actions for it. Initialize must run before anything else: it stores the
 * models, callbacks and UI manager, wires the sort, filter and lock toggles, subscribes to
 * equipment add, remove and sell-success events, and fills the list from the inventory model.
 * Later add and remove events change single entries, while a successful sale rebuilds the whole
 * list. Selling shows a localized confirmation popup and, on confirm, dispatches the selected item
 * ids and leaves sell mode. Destroy unsubscribes what Initialize registered.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface;
using ElroRia.UserInterface.Widgets;
using System;
using System.Collections.Generic;
using UnityEngine;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class MainEquipmentListWidget : MainBaseListWidget
    {
        [SerializeField]
        private EquipmentSlotTypeFilterWidget EquipmentSlotTypeFilterWidget;

        /// <summary>
        /// The label shows the price string set through UpdateLockPriceTxt, and its parent object,
        /// not the toggle itself, is shown or hidden.
        /// </summary>
        private UIToggle _lockToggle;
        private UIToggle _toggleStars;
        private UIToggle _toggleLevel;
        protected IconFactory _iconFactory;

        private Action<EquipmentIconComponent> IconClickCallback;
        private Action<bool> LockClickedCallback;
        private SellEquipmentPreServerSignal SellEquipmentPreServerSignal;
        private CharacterManagementCallbacks CharacterManagementCallbacks;
        private EquipmentInventoryModel EquipmentInventoryModel;
        private HeroesInventoryModel HeroesInventoryModel;
        private UIManager UiManager;

        /// <summary>
        /// One pool for all icons: GetPooledList returns this list whatever data model it is given.
        /// </summary>
        private List<IListable> _pooledIcons = new List<IListable>();

        #region Initializers

        public void Initialize(
            Action<EquipmentIconComponent> pIconClickCallback,
            Action<bool> pOnLockClicked,
            SellEquipmentPreServerSignal pSellEquipmentPreServerSignal,
            CharacterManagementCallbacks pCharacterManagementCallbacks,
            EquipmentInventoryModel pEquipmentInventoryModel,
            HeroesInventoryModel pHeroesInventoryModel,
            UIManager pUiManager)
        {
            // Base setup runs first, so the list exists before UpdateEquipmentListItems at the end
            // of this method fills it.
            base.Initialize();
            IconClickCallback = pIconClickCallback;
            LockClickedCallback = pOnLockClicked;
            SellEquipmentPreServerSignal = pSellEquipmentPreServerSignal;
            CharacterManagementCallbacks = pCharacterManagementCallbacks;
            EquipmentInventoryModel = pEquipmentInventoryModel;
            HeroesInventoryModel = pHeroesInventoryModel;
            UiManager = pUiManager;
            // The factory is resolved only here, so CreatePooledItem throws a null reference if it
            // runs before Initialize.
            _iconFactory = Things.Get<IconFactory>();

            _toggleStars = GetToggleByContainerName("StarsToggle");
            _toggleStars.text = global::Core.Localization.Localize.Text("character_list_sort_by_stars");
            _toggleStars.onValueChanged.AddListener(OnChangeStarsSorting);

            _toggleLevel = GetToggleByContainerName("LevelToggle");
            _toggleLevel.text = global::Core.Localization.Localize.Text("character_list_sort_by_level");
            _toggleLevel.onValueChanged.AddListener(OnChangeLevelSorting);

            EquipmentSlotTypeFilterWidget.Initialize();
            EquipmentSlotTypeFilterWidget.AddFilterChangedListener(OnFilterChanged);
            _lockToggle = GetToggleByContainerName("SlotLockToggle");
            _lockToggle.text = string.Empty;
            _lockToggle.onValueChanged.AddListener(OnLockChanged);
            // Destroy removes each of these three listeners again.
            CharacterManagementCallbacks.OnAddEquipItemCallback.AddListener(OnEquipmentItemAddedCallback);
            CharacterManagementCallbacks.OnRemoveEquipItemCallback.AddListener(OnEquipmentItemRemovedCallback);
            CharacterManagementCallbacks.SellEquipmentSuccessCallback.AddListener(UpdateEquipmentListItems);
            // Initial full fill; after this, additions and removals arrive one item at a time
            // through the callbacks above.
            UpdateEquipmentListItems();
        }

        /// <summary>
        /// Copies the available items into a List&lt;object&gt; so they can be handed to SetData as
        /// untyped data, replacing the whole set.
        /// </summary>
        private void UpdateEquipmentListItems()
        {
            var items = new List<object>();
            var currentMaterials = EquipmentInventoryModel.AvailableItems;
            for(var i = 0; i < currentMaterials.Count; i++)
            {
                items.Add(currentMaterials[i]);
            }
            // The capacity passed with the data comes from HeroesInventoryModel, not from
            // EquipmentInventoryModel.
            SetData(items, HeroesInventoryModel.Cap);
        }

        /// <summary>
        /// Each teardown step is null-guarded, so Destroy also runs on a widget whose Initialize
        /// never ran or stopped partway.
        /// </summary>
        public override void Destroy()
        {
            if (EquipmentSlotTypeFilterWidget != null)
            {
                EquipmentSlotTypeFilterWidget.AddFilterChangedListener(null);
            }

            if (_toggleLevel != null)
            {
                _toggleLevel.onValueChanged.RemoveListener(OnChangeLevelSorting);
            }

            if (_toggleStars != null)
            {
                _toggleStars.onValueChanged.RemoveListener(OnChangeStarsSorting);
            }

            if (CharacterManagementCallbacks != null)
            {
                CharacterManagementCallbacks.OnAddEquipItemCallback.RemoveListener(OnEquipmentItemAddedCallback);
                CharacterManagementCallbacks.OnRemoveEquipItemCallback.RemoveListener(OnEquipmentItemRemovedCallback);
                CharacterManagementCallbacks.SellEquipmentSuccessCallback.RemoveListener(UpdateEquipmentListItems);
            }

            base.Destroy();
        }

        #endregion //Initializer

        /// <summary>
        /// Every listable here is treated as an EquipmentIconComponent, and the cast throws for any
        /// other type. Nothing happens when no click callback was given.
        /// </summary>
        protected override void HandleClickCallback(IListable listable)
        {
            if (IconClickCallback != null)
                IconClickCallback((EquipmentIconComponent)listable);
        }

        #region Pooler

        protected override List<IListable> GetPooledList(object dataModel)
        {
            return _pooledIcons;
        }

        /// <summary>
        /// Every new pooled icon comes from the equipment icon factory, and the data model is not
        /// used.
        /// </summary>
        protected override IListable CreatePooledItem(object dataModel)
        {
            var component = _iconFactory.CreateEquipmentIcon();
            return component;
        }

        #endregion //Pooler

        /// <summary>
        /// Keeps an entry only if the slot filter accepts the slot type of the EquipmentItemVO held
        /// in the icon's data. Both casts throw if the entry or its data is of another type.
        /// </summary>
        protected override bool CheckFilters(object data)
        {
            var equipInstance = (EquipmentIconComponent)data;
            return EquipmentSlotTypeFilterWidget.Filter(((EquipmentItemVO)equipInstance.data).GetSlotType);
        }

        #region SlotLock

        /// <summary>
        /// With withEventDispatches false, OnLockChanged is detached while isOn is cleared, so
        /// LockClickedCallback is not called for this change. With the default true, the listener
        /// stays attached during the change.
        /// </summary>
        public void ToggleOffLock(bool withEventDispatches = true)
        {
            if (!withEventDispatches)
            {
                _lockToggle.onValueChanged.RemoveListener(OnLockChanged);
            }
            _lockToggle.isOn = false;
            if (!withEventDispatches)
            {
                _lockToggle.onValueChanged.AddListener(OnLockChanged);
            }
        }

        public void ShowLockSlotsToggle()
        {
            // Acts on the toggle's parent object; HideLockSlotsToggle reverses it.
            _lockToggle.gameObject.transform.parent.gameObject.SetActive(true);
        }

        public void HideLockSlotsToggle()
        {
            _lockToggle.gameObject.transform.parent.gameObject.SetActive(false);
        }

        private void OnLockChanged(bool isOn)
        {
            if (LockClickedCallback != null)
            {
                LockClickedCallback(isOn);
            }
        }

        public void UpdateLockPriceTxt(string costtext)
        {
            _lockToggle.text = costtext;
        }

        #endregion //SlotLock

        #region Sorting

        void OnChangeStarsSorting(bool isOn)
        {
            // A checked toggle turns its image 180 degrees around z, and an unchecked one resets
            // it. The sort is then recomputed from both toggles.
            _toggleStars.image.transform.localEulerAngles = isOn ? new UnityEngine.Vector3(0, 0, 180) : UnityEngine.Vector3.zero;
            UpdateSorting();
        }

        void OnChangeLevelSorting(bool isOn)
        {
            _toggleLevel.image.transform.localEulerAngles = isOn ? new UnityEngine.Vector3(0, 0, 180) : UnityEngine.Vector3.zero;
            UpdateSorting();
        }

        /// <summary>
        /// Picks one of four sort functions from the two toggle states. Example: level on and stars
        /// off gives SortLowerStarHigherLevel, and both off gives SortLowerStarLowerLevel.
        /// </summary>
        public override void ChooseSort()
        {
            if (_toggleLevel.isOn)
            {
                if (_toggleStars.isOn)
                    currentSort = EquipmentSortingHelpers.SortHigherStarHigherLevel;
                else
                    currentSort = EquipmentSortingHelpers.SortLowerStarHigherLevel;
            }
            else
            {
                if (_toggleStars.isOn)
                    currentSort = EquipmentSortingHelpers.SortHigherStarLowerLevel;
                else
                    currentSort = EquipmentSortingHelpers.SortLowerStarLowerLevel;
            }
        }

        #endregion //Sorting

        /// <summary>
        /// Sums the sell prices and collects the item ids of all selected entries, then asks for
        /// confirmation in a generic popup. Nothing is dispatched until the player confirms.
        /// </summary>
        protected override void HandleSellConfirmed()
        {
            var selectedEquipment = SelectedData;
            var totalPrice = 0f;
            // There is one id slot per selected item, filled in selection order. Example: two
            // items worth 150 and 250 give an array of two ids and a totalPrice of 400.
            var equipmentIdsToSell = new int[selectedEquipment.Count];

            for (var i = 0; i < selectedEquipment.Count; ++i)
            {
                var item = (EquipmentItemVO)selectedEquipment[i];
                totalPrice += item.GetSellPrice();
                equipmentIdsToSell[i] = item.GetItem.id;
            }

            string title;
            string description;

            // Uses the plural popup keys for more than one item. Exactly one item, or none, uses
            // the singular keys.
            if (selectedEquipment.Count > 1)
            {
                title = "equipments_sell_popup_title";
                description = "equipments_sell_popup_description_gold";
            }
            else
            {
                title = "equipment_sell_popup_title";
                description = "equipment_sell_popup_description_gold";
            }

            // {SELL_PRICE} becomes an inline currency sprite followed by the localized total.
            // Confirming dispatches the captured id array and then calls ExitSellMode. The cancel
            // action is empty, so selection and mode stay as they were.
            UiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(
                  global::Core.Localization.Localize.Text(title),
                  global::Core.Localization.Localize.Text(description, new System.Collections.Hashtable
                    {
                        {"{SELL_PRICE}","<size=80><sprite name="+ CurrencyHelper.GetInlineIconName(1)+"></size>"+global::Core.Localization.Localize.Number(totalPrice, 0)}
                    }),
                    () =>
                    {
                        SellEquipmentPreServerSignal.Dispatch(equipmentIdsToSell);
                        ExitSellMode();
                    },
                    () =>
                    {
                    },
                    global::Core.Localization.Localize.Text("equipmentDialog_sellButton"),
                    String.Empty
                )
            );
        }

        /// <summary>
        /// Adds one entry for the reported item and leaves the rest of the list in place.
        /// </summary>
        private void OnEquipmentItemAddedCallback(EquipmentItemVO item)
        {
            AddEntry(item, false);
        }
        
        /// <summary>
        /// Removes only the reported item's entry. A successful sale instead rebuilds the whole
        /// list through UpdateEquipmentListItems.
        /// </summary>
        private void OnEquipmentItemRemovedCallback(EquipmentItemVO item)
        {
            RemoveEntry(item);
        }
    }
}
