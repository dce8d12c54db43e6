/*
 * Runs a sliding panel that offers to lock all remaining slots during a rank-up. Init stores the
 * callback, looks up and wires the lock-all button once, fills the localized texts and parks the
 * panel at the hidden Y offset. Show slides the panel up to Y 0 with a DOTween tween or snaps it
 * there, and Hide and Reset slide it back down. movingTweener holds the running tween and is reset
 * to null when a tween completes. isShown tracks the requested state rather than the finished
 * animation.
 */
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using System;
using TMPro;
using UnityEngine;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    class EquipmentRankupLockSlotsWidget : Widget
    {
        [SerializeField]
        private RectTransform movingPanel = null;
        [SerializeField]
        private TextMeshProUGUI titleText = null;
        [SerializeField]
        private TextMeshProUGUI descriptionTxt = default;
        [SerializeField]
        private TextMeshProUGUI descriptionTipTxt = default;

        private Tweener movingTweener;
        private UIButton LockRemainingButton;

        private const float hiddenPanelPositionY = -1100f;
        private const float animationDuration = 0.5f;
        private EquipmentAbilityDetailsWidget equipmentAbilityDetailsWidget;
        private EquipmentIconComponent equipmentIconComponent;

        public bool isShown { get; private set; }
        private Action OnLockAllClickedCallback;

        public void Init(Action pOnLockAllClickedCallback, EquipmentBalancingModel pEquipmentBalancingModel)
        {
            OnLockAllClickedCallback = pOnLockAllClickedCallback;
            // The null check keeps repeated Init calls from adding the click listener more than
            // once, while the callback is replaced on each call.
            if (LockRemainingButton == null)
            {
                LockRemainingButton = GetButtonByContainerName("BlockAllButtonContainer");
                LockRemainingButton.Button.onClick.AddListener(OnLockAllClicked);
            }

            titleText.text = Localize.Text("equipment_rankup_lockall_title");
            descriptionTxt.text = Localize.Text("equipment_rankup_lockall_description");
            // Turns the multiplier into a percent increase. A multiplier of 1.5 gives 150 - 100 =
            // 50, and the int cast drops any fraction.
            var multiplier = (int)(pEquipmentBalancingModel.EquipmentRankupHCAbilityMultiplier * 100.0f - 100.0f);
            descriptionTipTxt.text = Localize.Text("equipment_rankup_lockall_tip", new System.Collections.Hashtable{ { "{amount}", multiplier } });
            movingPanel.anchoredPosition = new Vector2(0, hiddenPanelPositionY);
            isShown = false;
        }

        public void UpdateLockAllRemainingText(bool showPrice, long price)
        {
            if (showPrice)
            {
                // The HC2 currency icon goes into the text as a TextMeshPro inline sprite tag,
                // followed by the localized price.
                string inlineIconName = CurrencyHelper.GetInlineIconName((int)global::ElroRia.Hellraiser.Account.VOs.CurrencyType.HC2);
                string hc2Sprite = $"<sprite name={inlineIconName}>";
                LockRemainingButton.text = Localize.Text("equipment_rankup_lockall_button", new System.Collections.Hashtable{{ "{COST}", hc2Sprite + Localize.Number(price) }});
            }
            else
            {
                // When showPrice is false, the button shows the max-locks message and no cost.
                LockRemainingButton.text = Localize.Text("equipment_rankup_lockall_maxLocksReached");
            }
        }

        protected void OnDestroy()
        {
            // Kills a running tween so it stops animating the panel once this widget is destroyed.
            if (movingTweener != null)
            {
                movingTweener.Kill();
            }
        }

        public void Show(bool fastShow = false)
        {
            ShowPanel(fastShow);
        }

        public void Hide(bool fastHide = false)
        {
            HidePanel();
        }

        public void UpdateData()
        {
            if (isShown)
            {

            }
        }

        public void Reset()
        {
            HidePanel();
        }

        private void ShowPanel(bool fastShow)
        {
            isShown = true;
            if (movingTweener != null)
            {
                // Completing the running tween first, with its callbacks, snaps a slide in
                // progress to its end so the new slide or snap starts from a settled position.
                movingTweener.Complete(true);
            }

            if (fastShow)
            {
                movingPanel.anchoredPosition = new Vector2(movingPanel.anchoredPosition.x, 0);
            }
            else
            {
                movingTweener = movingPanel.DOAnchorPosY(0f, animationDuration)
                .SetEase(Ease.OutCubic)
                .OnComplete(OnTweenComplete);
            }
        }

        private void HidePanel()
        {
            isShown = false;

            // No running tween is completed first here. movingTweener is simply replaced by the
            // new slide down.
            movingTweener = movingPanel.DOAnchorPosY(hiddenPanelPositionY, animationDuration)
            .SetEase(Ease.OutCubic)
            .OnComplete(OnTweenComplete);
        }

        private void OnTweenComplete()
        {
            // Clearing the reference lets ShowPanel and OnDestroy skip a tween that has already
            // finished.
            movingTweener = null;
        }

        private void OnLockAllClicked()
        {
            OnLockAllClickedCallback?.Invoke();
        }
    }
}
