using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
<<<<<<< HEAD
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ErrorType = global::ElroRia.Hellraiser.Equipment.ErrorType;
=======
>>>>>>> main

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    /// <summary>
    /// Feeds rows to a recycled ListScrollRect. itemsVO is the list being shown, after filtering
    /// and sorting. allItemsVO is the full inventory and drives the capacity count and refiltering.
    /// </summary>
    class EquipmentInventorySectionView : Injectable, IContentFiller
    {
        [Header("Equipments Inventory")]
        [SerializeField]
        private ListScrollRect listScrollRect = default;
        [SerializeField]
        private GameObject equipmentEntryPrefab = default;

        [Header("Sorting and Filtering")]
        [SerializeField]
        private TextMeshProUGUI inventoryCapField = default;
        [SerializeField]
        private Button sortButton = default;
        private EquipmentInventoryModel equipmentInventoryModel;
        private CharacterManagementCallbacks characterManagementCallbacks;
        private Action<BaseEquipmentEntryView> onItemClick;

        private RectTransform gridRectTransform;

        private ItemsOrder currentOrder;
        private ItemsFilter currentFilter;

        private RectTransform sortingImageTran;
        private GameObject equipButonAnim;
        private GameObject levelUpButonAnim;
        private List<EquipmentItemVO> allItemsVO;
        private List<EquipmentItemVO> itemsVO;

        public CharacterEquipmentEntry lastSelectedEntry { get; private set; }
        private int selectedItemId;

        public void Init(EquipmentInventoryModel pEquipmentInventoryModel, CharacterManagementCallbacks pCharacterManagementCallbacks, Action<BaseEquipmentEntryView> pOnItemClick, EquipmentItemVO pIgnoredItem = null)
        {
            equipmentInventoryModel = pEquipmentInventoryModel;
            characterManagementCallbacks = pCharacterManagementCallbacks;
            onItemClick = pOnItemClick;

            currentOrder = ItemsOrder.Descending;
            currentFilter = ItemsFilter.All;
            // GetComponentInChildren also checks the object itself, so this can be the first
            // child's own RectTransform. Inactive objects are included.
            sortingImageTran = sortButton.transform.GetChild(0).GetComponentInChildren<RectTransform>(true);

            // Both lists are copies, so adding, removing and sorting here never change the model's
            // AvailableItems.
            itemsVO = new List<EquipmentItemVO>(equipmentInventoryModel.AvailableItems);
            allItemsVO = new List<EquipmentItemVO>(itemsVO);
            // Removing null, or an item not in the list, does nothing. Only the first match is
            // removed.
            itemsVO.Remove(pIgnoredItem);
            allItemsVO.Remove(pIgnoredItem);

            listScrollRect.Initialize();
            // The count comes from allItemsVO, so the active filter never changes it and the
            // ignored item is not counted.
            inventoryCapField.text = LocalizeHelper.Ratio(allItemsVO.Count, equipmentInventoryModel.Cap);

            InitTips();

            BindActions();
        }

        private void InitTips()
        {

        }

        protected override void OnDestroy()
        {
            ResetAllQuestGuide();
            UnbindActions();
        }

        private void ResetAllQuestGuide()
        {
            QuestGuideHelper.ResetStep("EquipRelic");
            QuestGuideHelper.ResetStep("LevelUpRelic");
        }

        private void BindActions()
        {
            sortButton.onClick.AddListener(OnSortClick);

            characterManagementCallbacks.OnAddEquipItemCallback.AddListener(OnEquipItemAdded);
            characterManagementCallbacks.OnRemoveEquipItemCallback.AddListener(OnEquipItemRemoved);
            characterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener(OnLevelUpSuccess);
            characterManagementCallbacks.UpgradeEquipmentFailCallback.AddListener(OnLevelUpFailed);
        }

        private void UnbindActions()
        {
            sortButton.onClick.RemoveListener(OnSortClick);

            if (characterManagementCallbacks != null)
            {
                characterManagementCallbacks.OnAddEquipItemCallback.RemoveListener(OnEquipItemAdded);
                characterManagementCallbacks.OnRemoveEquipItemCallback.RemoveListener(OnEquipItemRemoved);
                characterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener(OnLevelUpSuccess);
                characterManagementCallbacks.UpgradeEquipmentFailCallback.RemoveListener(OnLevelUpFailed);
            }
        }

        private void OnEquipItemAdded(EquipmentItemVO itemVO)
        {
            AddItem(itemVO);
        }

        private void OnEquipItemRemoved(EquipmentItemVO itemVO)
        {
            RemoveItem(itemVO);
        }

        public void AddItem(EquipmentItemVO itemVO)
        {
            // Clears the selection before the list changes. Rows shift, so a kept highlight could
            // end up on a different item.
            ResetView();
            itemsVO.Add(itemVO);
            allItemsVO.Add(itemVO);
            listScrollRect.RefreshContent();

            inventoryCapField.text = LocalizeHelper.Ratio(allItemsVO.Count, equipmentInventoryModel.Cap);
        }

        public void RemoveItem(EquipmentItemVO itemVO)
        {
            ResetView();
            itemsVO.Remove(itemVO);
            allItemsVO.Remove(itemVO);
            listScrollRect.RefreshContent();

            inventoryCapField.text = LocalizeHelper.Ratio(allItemsVO.Count, equipmentInventoryModel.Cap);
        }

        private void UpdateSelection(CharacterEquipmentEntry characterEquipmentEntry)
        {
            EquipmentItemVO itemVo = characterEquipmentEntry.EquipmentItem;
            // Highlights by item id, not by row object, because the scroll rect reuses row objects
            // for other items while scrolling.
            var isHighlighted = itemVo != null && itemVo.GetItem.id == selectedItemId;
            characterEquipmentEntry.Highlight(isHighlighted);
        }

        /// <summary>
        /// Clicking the highlighted entry again removes its highlight. lastSelectedEntry is still
        /// set to it, while selectedItemId becomes -1.
        /// </summary>
        private void OnItemClicked(BaseEquipmentEntryView entry)
        {
            entry.Highlight(!entry.IsHighlighted);

            // Assumes lastSelectedEntry still holds an item. Only a different item loses its
            // highlight here, since the same item was just toggled above.
            if (lastSelectedEntry != null && lastSelectedEntry.EquipmentItem.GetItem.id != entry.EquipmentItem.GetItem.id)
            {
                lastSelectedEntry.Highlight(false);
            }

            selectedItemId = entry.IsHighlighted ? entry.EquipmentItem.GetItem.id : -1;
            // The cast holds because every row comes from GetListItem, which takes a
            // CharacterEquipmentEntry from the prefab.
            lastSelectedEntry = (CharacterEquipmentEntry)entry;

            onItemClick?.Invoke(entry);
        }

        /// <summary>
        /// Switches between the two orders. After Init (Descending), the first click sets
        /// Ascending, turns the arrow to 0° and sorts with DescendingSort. The next click sets
        /// Descending, turns the arrow to 180° and sorts with AscendingSort.
        /// </summary>
        private void OnSortClick()
        {
            if (currentOrder == ItemsOrder.Ascending)
            {
                currentOrder = ItemsOrder.Descending;
                sortingImageTran.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
                itemsVO.Sort(EquipmentSortingHelper.AscendingSort);
            }
            else
            {
                currentOrder = ItemsOrder.Ascending;
                sortingImageTran.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                itemsVO.Sort(EquipmentSortingHelper.DescendingSort);
            }
            listScrollRect.RefreshContent();
        }

        /// <summary>
        /// Menu index to filter: 0 All, 1 Attack, 2 Defense, 3 Health, 4 Advance, 5 Excalate, 6
        /// Maintain. Any other index keeps the current filter but still refilters.
        /// </summary>
        private void OnFilterItemChanged(int itemIndex)
        {
            switch (itemIndex)
            {
                case 0:
                    currentFilter = ItemsFilter.All;
                    break;
                case 1:
                    currentFilter = ItemsFilter.Attack;
                    break;
                case 2:
                    currentFilter = ItemsFilter.Defense;
                    break;
                case 3:
                    currentFilter = ItemsFilter.Health;
                    break;
                case 4:
                    currentFilter = ItemsFilter.Advance;
                    break;
                case 5:
                    currentFilter = ItemsFilter.Excalate;
                    break;
                case 6:
                    currentFilter = ItemsFilter.Maintain;
                    break;
                default:
                    break;
            }

            DoFilter();
        }

        private void DoFilter()
        {
            // Rebuilds the shown list in allItemsVO order, so any earlier sort is lost.
            itemsVO.Clear();
            for (int i = 0; i < allItemsVO.Count; i++)
            {
                EquipmentItemVO itemVO = allItemsVO[i];
                if (Filter(itemVO))
                {
                    itemsVO.Add(itemVO);
                }
            }
        }

        private void OnLevelUpSuccess(LevelUpEquipItemVO pLevelUpEquipItemVO)
        {
            // Only the selected row refreshes at once. Other rows pick up new data the next time
            // GetListItem rebinds them.
            if (lastSelectedEntry != null)
            {
                lastSelectedEntry.UpdateData();
            }
        }

        private void OnLevelUpFailed(int pError)
        {
            SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.CHARACTER_MANAGEMENT, "Equipment Level Up failed with error: " + pError);
        }

        public void ResetView()
        {
            // -1 means nothing is selected, the same value OnItemClicked uses for a removed
            // highlight.
            selectedItemId = -1;

            if (lastSelectedEntry != null)
            {
                lastSelectedEntry.Highlight(false);
            }

            lastSelectedEntry = null;
        }

        /// <summary>
        /// Maps UI filters to slot types: Attack to Weapon, Defense to Armor, Health to Jewelry.
        /// The rest map by name. An unknown filter hides every item.
        /// </summary>
        private bool Filter(EquipmentItemVO pEquipmentItemVO)
        {
            switch (currentFilter)
            {
                case ItemsFilter.All:
                    return true;
                case ItemsFilter.Attack:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.attack;
                case ItemsFilter.Defense:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.defense;
                case ItemsFilter.Health:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.health;
                case ItemsFilter.Advance:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.advance;
                case ItemsFilter.Excalate:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.escalate;
                case ItemsFilter.Maintain:
                    return pEquipmentItemVO.GetSlotType == Net.Generated.EquipmentSlotType.maintain;
                default:
                    return false;
            }
        }

        #region IContentFiller
        public GameObject GetListItem(int index, int itemType, GameObject obj)
        {
            // A null obj means the scroll rect has no pooled row to reuse. A reused obj is
            // re-initialised below with the item at this index.
            if (obj == null)
            {
                obj = Instantiate(equipmentEntryPrefab);
            }

            CharacterEquipmentEntry characterEquipmentEntry = obj.GetComponent<CharacterEquipmentEntry>();
            characterEquipmentEntry.Init(OnItemClicked, itemsVO[index]);
            // Runs after Init so a reused row takes the highlight of its new item, not its
            // previous one.
            UpdateSelection(characterEquipmentEntry);

            return obj;
        }

        public int GetItemCount()
        {
            return itemsVO.Count;
        }

        public int GetItemType(int index)
        {
            // Every row uses the same prefab, so there is only one item type.
            return 0;
        }
        #endregion
    }
}
