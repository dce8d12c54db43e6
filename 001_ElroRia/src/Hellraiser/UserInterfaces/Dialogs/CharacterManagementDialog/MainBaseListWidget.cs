/*
 * Shows a scrollable list of icons. Icon objects come from pools and are reused. It tracks single
 * or multiple selection, hides filtered icons by turning them inactive, and sorts by reordering
 * their transforms. Initialize must run first, because it wires the expand toggle, the filter
 * toggle and the sell widget that most other methods use. SetData rebuilds the list: it clears
 * both selections, returns every icon to its pool, then adds one icon per data item and reapplies
 * filtering and sorting. Subclasses supply the pools, icon creation, filters, sort order and click
 * handling through the virtual hooks. While sell mode is on, selection switches to multiple.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class MainBaseListWidget : Widget
    {
        #region Fields

        #region SERIALIZED FIELDS

        [SerializeField]
        protected ScrollRect _scrollRect;

        [SerializeField]
        private GridLayoutGroup _gridLayoutGroup;

        [SerializeField]
        private RectTransform _topPiece;

        [SerializeField]
        protected RectTransform _pooledObjectsContainer;

        #endregion

        private UIToggle _toogleExpand;
        private UIToggle _toggleFilters;

        /// <summary>
        /// Current mode. SellToggled changes it while sell mode is on, and restores it from
        /// _defaultSelectionMode when sell mode ends.
        /// </summary>
        protected EListSelectionMode _selectionMode;
        protected EListSelectionMode _defaultSelectionMode;

        /// <summary>
        /// Icons currently placed in the scroll content, in display order once UpdateSorting has
        /// run. Filtered-out icons stay here but are inactive.
        /// </summary>
        protected List<IListable> _iconsList = new List<IListable>();
        /// <summary>
        /// Data models shown in the list. Its count drives the inventory count text.
        /// </summary>
        private List<object> _dataList = new List<object>();

        /// <summary>
        /// The limit only applies in the multiple modes. Int32.MaxValue means no limit.
        /// </summary>
        private int _maxNumberOfSelections = Int32.MaxValue;

        /// <summary>
        /// Single-mode selection, kept apart from _selectedIcons. Sell mode keeps this reference so
        /// the selection can be restored afterwards.
        /// </summary>
        private IListable _selectedIcon;
        private List<IListable> _selectedIcons = new List<IListable>();

        private bool isExpanded;
        /// <summary>
        /// Capacity passed to the count text. It is 0 until SetData runs.
        /// </summary>
        protected int maxContentSize;

        /// <summary>
        /// Set by ChooseSort. Null leaves the current order unchanged.
        /// </summary>
        protected Comparison<IListable> currentSort;

        private SellInventoryWidget _sellInventoryWidget;
        #endregion

        public IListable SelectedIcon => _selectedIcon;

        /// <summary>
        /// The toggles are found by container name. Hiding the filters at the end also cancels any
        /// sell mode.
        /// </summary>
        protected virtual void Initialize()
        {
            _toogleExpand = GetToggleByContainerName("ExpandToggle");
            _toogleExpand.onValueChanged.AddListener(SetExpanded);

            _toggleFilters = GetToggleByContainerName("FiltersToggle");
            _toggleFilters.onValueChanged.AddListener(SetFiltersShow);

            _toggleFilters.image.transform.localEulerAngles = new Vector3(0, 0, -45);

            _sellInventoryWidget = GetWidgetInstance<SellInventoryWidget>();
            _sellInventoryWidget.Initialize(SellToggled, HandleSellConfirmed);
            _sellInventoryWidget.UpdateInventoryCountText(0, maxContentSize);

            SetFiltersShow(false);
        }

        public virtual void Destroy() {}

        public void SetSelectionMode(EListSelectionMode selectionMode)
        {
            _selectionMode = selectionMode;
            _defaultSelectionMode = selectionMode;
        }
       
        public void SetMaxNumberOfSelections(int number)
        {
            _maxNumberOfSelections = number;
        }

        public void ResetMaxNumberOfSelections()
        {
            _maxNumberOfSelections = Int32.MaxValue;
        }

        /// <summary>
        /// Does not clear the previous selection's visuals and fires no callback. Callers deselect
        /// first if that matters.
        /// </summary>
        public void SelectItem(IListable listable)
        {
            _selectedIcon = listable;
            if (_selectedIcon != null)
            {
                _selectedIcon.SetSelection(true);
            }
        }

        /// <summary>
        /// In single mode, clicking the selected icon again keeps it selected and fires the
        /// callback again, and any click collapses an expanded list. In the multiple modes, a click
        /// toggles membership. With a cap of 2 and two selected, clicking a third icon changes
        /// nothing and fires no callback, but the sell count is still refreshed.
        /// </summary>
        protected void OnIconClicked(IListable listable)
        {
            if (_selectionMode == EListSelectionMode.SINGLE)
            {
                if (_selectedIcon != null)
                {
                    _selectedIcon.SetSelection(false);
                }

                _selectedIcon = listable;
                _selectedIcon.SetSelection(true);

                HandleClickCallback(listable);

                if (isExpanded)
                {
                    _toogleExpand.isOn = false;
                }
            }
            else
            {
                bool doCallback = true;
                if(_selectedIcons.Contains(listable))
                {
                    _selectedIcons.Remove(listable);
                    listable.SetSelection(false);
                }  
                else if (_selectedIcons.Count < _maxNumberOfSelections)
                {
                    _selectedIcons.Add(listable);
                    listable.SetSelection(true);
                }
                else
                {
                    doCallback = false;
                }

                if (doCallback && _selectionMode == EListSelectionMode.MULTIPLE_WITH_CALLBACK)
                {
                    HandleClickCallback(listable);
                }

                _sellInventoryWidget.UpdateSelectedForSaleData(_selectedIcons.Count);
            }
        }

        protected virtual void HandleClickCallback(IListable listable)
        {
        }

        public void DeselectCurrent()
        {
            if (_selectedIcon != null)
            {
                _selectedIcon.SetSelection(false);
            }

            _selectedIcon = null;
        }

        /// <summary>
        /// Removes from the front, so each callback runs while its icon is still in _selectedIcons.
        /// It does not refresh the sell count; callers do that.
        /// </summary>
        public void DeselectAll(bool withCallBack = false)
        {
            while (_selectedIcons.Count > 0)
            {
                _selectedIcons[0].SetSelection(false);
                if (withCallBack)
                {
                    HandleClickCallback(_selectedIcons[0]);
                }
                _selectedIcons.RemoveAt(0);
            }
        }

        /// <summary>
        /// The order matters: both selections are cleared before ClearList, so icons go back to
        /// their pools with selection turned off. The count text uses the incoming item count.
        /// </summary>
        public virtual void SetData(List<object> pHeroData, int pMaxHeroes)
        {
            maxContentSize = pMaxHeroes;
            _sellInventoryWidget.UpdateInventoryCountText(pHeroData.Count, maxContentSize);
            
            _dataList = new List<object>();
            DeselectCurrent();
            DeselectAll();
            _sellInventoryWidget.UpdateSelectedForSaleData(_selectedIcons.Count);
            ClearList();

            for (int i = 0; i < pHeroData.Count; i++)
            {
                AddSingleEntry(pHeroData[i]);
            }

            UpdateFilteredList();
            UpdateSorting();
        }

        /// <summary>
        /// Indexes all icons, including hidden ones. It fires only the click callback and leaves
        /// selection state untouched.
        /// </summary>
        public void SelectByIndex(int i)
        {
            if (_iconsList.Count > i)
            {
                HandleClickCallback(_iconsList[i]);
            }
        }

        /// <summary>
        /// Counts only active icons. For icons [shown, hidden, shown], an index of 1 picks the
        /// third icon.
        /// </summary>
        public IListable SelectFirstFilteredByIndex(int index)
        {
            int filteredIndex = 0;
            for (int i = 0; i < _iconsList.Count; i++)
            {
                if (_iconsList[i].gameObject.activeInHierarchy)
                {
                    if (filteredIndex == index)
                    {
                        HandleClickCallback(_iconsList[i]);
                        return _iconsList[i];
                    }

                    filteredIndex++;
                }
            }

            return null;
        }

        public int GetIndex(IListable listable)
        {
            return _iconsList.IndexOf(listable);
        }

        /// <summary>
        /// Matches data by reference. Only the first matching multi-selected icon is dropped, then
        /// the first matching icon goes back to its pool. A single selection on that icon is
        /// cleared first.
        /// </summary>
        public void RemoveEntry(object ActorDataModel)
        {
            _dataList.Remove(ActorDataModel);

            for (int i = 0; i < _selectedIcons.Count; i++)
            {
                IListable listable = _selectedIcons[i];
                if (listable.data == ActorDataModel)
                {
                    if (_selectedIcons.Contains(listable))
                    {
                        _selectedIcons.Remove(listable);
                        _sellInventoryWidget.UpdateSelectedForSaleData(_selectedIcons.Count);
                    }
                    break;
                }
            }
            
            for (int i = 0; i < _iconsList.Count; i++)
            {
                IListable listable = _iconsList[i];
                if (listable.data == ActorDataModel)
                {
                    if (_selectedIcon == listable)
                    {
                        _selectedIcon.SetSelection(false);
                        _selectedIcon = null;
                    }
                    ReturnIconToPool(listable);
                    break;
                }
            }
            
            _sellInventoryWidget.UpdateInventoryCountText(_dataList.Count, maxContentSize);
        }

        /// <summary>
        /// data is assigned before Init so the icon carries its model during initialization.
        /// </summary>
        protected virtual IListable AddSingleEntry(object dataModel)
        {
            _dataList.Add(dataModel);
            var icon = GetIconFromPool(dataModel);
            icon.data = dataModel;
            icon.Init(dataModel);
            icon.AddClickCallback(OnIconClicked);
            return icon;
        }

        /// <summary>
        /// A new entry can change filtering and order, so both are rerun. setSelected goes through
        /// SelectItem, which leaves any earlier selection lit.
        /// </summary>
        public void AddEntry(object ActorDataModel, bool setSelected = false)
        {
            var listable = AddSingleEntry(ActorDataModel);
            UpdateFilteredList();
            UpdateSorting();

            if (setSelected)
            {
                SelectItem(listable);
            }

            _sellInventoryWidget.UpdateInventoryCountText(_dataList.Count, maxContentSize);
        }

        /// <summary>
        /// Builds a new list on each call, in click order. It holds only the multiple selection,
        /// never _selectedIcon.
        /// </summary>
        public List<object> SelectedData
        {
            get
            {
                var selectedData = new List<object>();
                for (int i = 0; i < _selectedIcons.Count; i++)
                {
                    selectedData.Add(_selectedIcons[i].data);
                }
                return selectedData;
            }
        }

        /// <summary>
        /// Base version returns null. GetIconFromPool calls this whenever the pool yields nothing,
        /// and it needs a non-null icon back.
        /// </summary>
        protected virtual IListable CreatePooledItem(object dataModel)
        {
            return null;
        }

        /// <summary>
        /// The pool is chosen per data model, so different kinds of icon can use separate pools.
        /// GetIconFromPool and ReturnIconToPool both need a non-null list back.
        /// </summary>
        protected virtual List<IListable> GetPooledList(object dataModel)
        {
            return null;
        }

        /// <summary>
        /// Pops from the end and skips null entries. The icon is reparented into the scroll content
        /// with its scale reset, then added at the end of _iconsList. Its active state is set later
        /// by UpdateFilteredList.
        /// </summary>
        protected IListable GetIconFromPool(object dataModel)
        {
            IListable instance = null;
            var pool = GetPooledList(dataModel);

            while (pool.Count > 0 && instance == null)
            {
                instance = pool[pool.Count - 1];
                pool.RemoveAt(pool.Count - 1);
            }

            if (instance == null)
            {
                instance = CreatePooledItem(dataModel);
            }

            instance.transform.SetParent(_scrollRect.content);
            instance.transform.localScale = Vector3.one;
            _iconsList.Add(instance);
            return instance;
        }

        /// <summary>
        /// The pool is looked up with icon.data before data is cleared, because GetPooledList picks
        /// the pool from the data.
        /// </summary>
        private void ReturnIconToPool(IListable icon)
        {
            _iconsList.Remove(icon);
            var pool = GetPooledList(icon.data);
            pool.Add(icon);
            icon.data = null;
            icon.transform.SetParent(_pooledObjectsContainer);
            icon.gameObject.SetActive(false);
        }

        private void ClearList()
        {
            // Runs backwards because ReturnIconToPool removes from _iconsList.
            for (int i = _iconsList.Count - 1; i >= 0; i--)
            {
                var listable = _iconsList[i];

                ReturnIconToPool(listable);
            }
        }

        /// <summary>
        /// The expand toggle is disabled until the 0.3 second height tween finishes, so it cannot
        /// be flipped mid-animation. The filters toggle follows the expanded state and is hidden
        /// while expanded.
        /// </summary>
        protected virtual void SetExpanded(bool expand)
        {
            if (isExpanded == expand)
            {
                return;
            }
            
            isExpanded = expand;
            _toogleExpand.interactable = false;
            _toggleFilters.isOn = isExpanded;
            _toggleFilters.SetParentActive(!isExpanded);
            var rectTransform = (RectTransform)transform.parent;

            if (expand)
            {
                // Expanded layout: 900 high, 11 fixed columns, vertical scrolling only. The scroll
                // resets to the start.
                rectTransform.DOSizeDelta(new Vector2(rectTransform.sizeDelta.x, 900), 0.3f).OnComplete(OnCompleteExpandAnimation);
                _scrollRect.horizontal = false;
                _scrollRect.vertical = true;
                _scrollRect.velocity = Vector2.zero;
                _scrollRect.content.anchoredPosition = Vector2.zero;
                _gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                _gridLayoutGroup.constraintCount = 11;
            }
            else
            {
                // Collapsed layout: 280 high, a single row, horizontal scrolling only.
                rectTransform.DOSizeDelta(new Vector2(rectTransform.sizeDelta.x, 280), 0.3f).OnComplete(OnCompleteExpandAnimation);
                _scrollRect.horizontal = true;
                _scrollRect.vertical = false;
                _scrollRect.velocity = Vector2.zero;
                _scrollRect.content.anchoredPosition = Vector2.zero;
                _gridLayoutGroup.constraint = GridLayoutGroup.Constraint.FixedRowCount;
                _gridLayoutGroup.constraintCount = 1;
            }
        }

        private void OnCompleteExpandAnimation()
        {
            _toogleExpand.interactable = true;
        }

        private void SetFiltersShow(bool isOn)
        {
            _topPiece.gameObject.SetActive(isOn);
            if (!isOn)
            {
                _sellInventoryWidget.OnCancelSellModeClicked();
            }
        }

        protected void ExitSellMode()
        {
            _sellInventoryWidget.OnCancelSellModeClicked();
        }
        
        /// <summary>
        /// Called by the sell widget. Any multiple selection is cleared first, with callbacks in
        /// MULTIPLE_WITH_CALLBACK mode.
        /// </summary>
        private void SellToggled(bool isOn)
        {
            DeselectAll(_selectionMode == EListSelectionMode.MULTIPLE_WITH_CALLBACK);
            _sellInventoryWidget.UpdateSelectedForSaleData(_selectedIcons.Count);

            if(isOn)
            {
                // Only the visuals are cleared; _selectedIcon keeps its reference so turning sell
                // mode off can light it again.
                if (_selectedIcon != null)
                {
                    if(_selectionMode != EListSelectionMode.MULTIPLE_WITH_CALLBACK)
                    {
                        HandleClickCallback(_selectedIcon);
                    }
                    
                    if(_selectedIcon != null)
                    {
                        _selectedIcon.SetSelection(false);
                    }
                }

                _selectionMode = EListSelectionMode.MULTIPLE;
            }
            else
            {
                // Restores the mode saved by SetSelectionMode and reselects the kept icon.
                _selectionMode = _defaultSelectionMode;
                if(_selectedIcon != null)
                {
                    _selectedIcon.SetSelection(true);
                    if(_selectionMode != EListSelectionMode.MULTIPLE_WITH_CALLBACK)
                    {
                        HandleClickCallback(_selectedIcon);
                    }
                }
            }
        }

        /// <summary>
        /// The base version only logs; subclasses do the selling.
        /// </summary>
        protected virtual void HandleSellConfirmed()
        {
            Debug.Log("CONFIRM SELLING DO SELLING");
        }

        protected void OnFilterChanged()
        {
            UpdateFilteredList();
        }

        private void UpdateFilteredList()
        {
            for (int i = 0; i < _iconsList.Count; i++)
            {
                IListable listable = _iconsList[i];
                // The icon itself, not its data, is passed to CheckFilters.
                listable.gameObject.SetActive(CheckFilters(listable));
            }
        }

        protected virtual bool CheckFilters(object data)
        {
            return true;
        }

        public virtual void ChooseSort()
        {
        }

        /// <summary>
        /// List.Sort is not stable, so equal items may swap. Moving each icon to last sibling in
        /// list order makes the transform order match the list: [C,A,B] sorts to [A,B,C], then A, B
        /// and C move to the end in turn.
        /// </summary>
        public void UpdateSorting()
        {
            ChooseSort();
            if (currentSort != null)
            {
                _iconsList.Sort(currentSort);
            }
            for (int i = 0; i < _iconsList.Count; i++)
            {
                IListable listable = _iconsList[i];
                listable.transform.SetAsLastSibling();
            }
        }
    }
}
