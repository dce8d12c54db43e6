using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// A list tile for a running chaos merge: the merged hero's stars, the remaining time and a
    /// button that pays SkipPrice to collect the hero at once. data holds the ChaosMergeDataModel.
    /// </summary>
    public class ChaosMergeIconWidget : Widget, IListable
    {
        [SerializeField]
        private RectTransform _starsGrid;

        [SerializeField]
        private TextMeshProUGUI timeText;

        [SerializeField]
        private UICostButton skipButton;

        [SerializeField]
        private GameObject selectionFrame;

        private Action<IListable> onIconClickListableCallback;

        private Action<ChaosMergeDataModel, ChaosMergeIconWidget, Currency> onSkipConfirmedCallback;

        private RectTransform _rootRectTransform;

        private ChaosMergeDataModel _chaosMergeDataModel;

        public object data { get; set; }

        Transform IListable.transform => base.transform;
        GameObject IListable.gameObject => base.gameObject;

        /// <summary>
        /// The root RectTransform is the view the skip purchase flow opens its popups on. Call
        /// before Init.
        /// </summary>
        public void SetInjections(RectTransform pRootRectTransform)
        {
            _rootRectTransform = pRootRectTransform;
        }

        public void Init(object pData)
        {
            Init((ChaosMergeDataModel)pData);
        }

        /// <summary>
        /// Follows the model's ticks until the tile gets another model or is destroyed.
        /// </summary>
        public void Init(ChaosMergeDataModel pChaosMergeDataModel)
        {
            if (_chaosMergeDataModel != null)
            {
                _chaosMergeDataModel.OnTick -= OnTick;
            }

            data = pChaosMergeDataModel;
            _chaosMergeDataModel = pChaosMergeDataModel;

            for (int i = 0; i < _starsGrid.childCount; i++)
            {
                _starsGrid.GetChild(i).gameObject.SetActive(i < _chaosMergeDataModel.Stars);
            }

            skipButton.Initialize(new CostVO(_chaosMergeDataModel.SkipPrice), OnSkipConfirmed, _rootRectTransform, 0);
            skipButton.onClick.RemoveListener(OnSkipClicked);
            skipButton.onClick.AddListener(OnSkipClicked);

            _chaosMergeDataModel.OnTick += OnTick;
            OnTick(_chaosMergeDataModel, (int)_chaosMergeDataModel.RemainingTime);
        }

        private void OnDestroy()
        {
            if (_chaosMergeDataModel != null)
            {
                _chaosMergeDataModel.OnTick -= OnTick;
            }
        }

        private void OnTick(ChaosMergeDataModel pChaosMergeDataModel, int pTimeRemaining)
        {
            timeText.text = pChaosMergeDataModel.GetLocalizedTimeRemaining();
            skipButton.UpdateCost(new CostVO(pChaosMergeDataModel.SkipPrice));
        }

        private void OnSkipClicked()
        {
            skipButton.TriggerPurchaseFlow();
        }

        private void OnSkipConfirmed(Currency pExpectedCost)
        {
            if (onSkipConfirmedCallback != null)
            {
                onSkipConfirmedCallback(_chaosMergeDataModel, this, pExpectedCost);
            }
        }

        /// <summary>
        /// The callback runs once the skip purchase is confirmed. Replaces any earlier callback.
        /// </summary>
        public void AddButtonClickCallback(Action<ChaosMergeDataModel, ChaosMergeIconWidget, Currency> callback)
        {
            onSkipConfirmedCallback = callback;
        }

        public void SetSelection(bool isSelected)
        {
            selectionFrame.SetActive(isSelected);
        }

        public void OnClick()
        {
            if (onIconClickListableCallback != null)
            {
                onIconClickListableCallback(this);
            }
        }

        /// <summary>
        /// Replaces any earlier callback instead of adding to it.
        /// </summary>
        public void AddClickCallback(Action<IListable> callback)
        {
            onIconClickListableCallback = callback;
        }
    }
}
