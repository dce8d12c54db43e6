/*
 * Extends the base equipment item widget with a panel that slides into view when an item is set,
 * and an identify button that opens a confirmation popup. SetInjections hands the dialog root,
 * shared callbacks and balancing model to the base. It has to come before Init, which subscribes
 * to the identify success and fail callbacks. isShown tracks whether the panel is meant to be
 * visible, and UpdateData redraws only while it is. A confirmed identify goes back through the
 * callback given to Init, together with the cost the popup reports.
 */
using System;
using DG.Tweening;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    class InventoryEquipmentItemWidget : BaseEquipmentItemWidget
    {
        /// <summary>
        /// The hidden panel sits at this off-screen y; y 0 is the shown position.
        /// </summary>
        private const float hiddenPanelPositionY = -1200.0f;
        private const float animationDuration = 0.5f;

        [SerializeField] private RectTransform movingPanel;
        [SerializeField] protected TextMeshProUGUI prefixText;

        private UIManager uiManager;
        private Tweener movingTweener;
        private UIButton identifyButton;
        private Action<InventoryEquipmentItemWidget, Currency> onIdentifyClick;
        private bool isShown;


        public void SetInjections(RectTransform pRootDialogRectTransform,
            CharacterManagementCallbacks pCharacterManagementCallbacks,
            EquipmentBalancingModel pEquipmentBalancingModel)
        {
            base.SetInjections(pRootDialogRectTransform, pCharacterManagementCallbacks,
                pEquipmentBalancingModel);
        }

        public void Init(Action<BaseEquipmentItemWidget> pOnRankUpClick = null,
            Action<BaseEquipmentItemWidget, Currency> pOnLevelUpClick = null,
            Action<InventoryEquipmentItemWidget, Currency> pOnIdentifyClick = null,
            bool isLevelUpActive = true,
            bool isSellActive = true,
            bool isIdentifyActive = false)
        {
            base.Init(pOnRankUpClick, pOnLevelUpClick, isLevelUpActive);

            uiManager = Things.Get<UIManager>();
            onIdentifyClick = pOnIdentifyClick;

            // Init snaps the panel to the hidden position without animation, so a reused widget
            // starts hidden.
            movingPanel.anchoredPosition = new Vector2(0, hiddenPanelPositionY);
            isShown = false;

            // The button is looked up by its container name once and then cached.
            if (identifyButton == null)
            {
                identifyButton = GetButtonByContainerName("btnIdentifyContainer");
            }

            if (identifyButton != null)
            {
                identifyButton.text = Core.Localization.Localize.Text("equipmentDialog_identifyButton");
                // The container is shown only when an identify callback was given.
                // OnIdentifyConfirmed calls that callback without a null check and depends on
                // this.
                identifyButton.transform.parent.gameObject.SetActive(onIdentifyClick != null);
                // Removing the handler before adding it keeps repeated Init calls from registering
                // it twice.
                identifyButton.onClick.RemoveListener(OnIdentifyClicked);
                identifyButton.onClick.AddListener(OnIdentifyClicked);
                identifyButton.gameObject.SetActive(isIdentifyActive);
                UpdateIdentifyButton();
            }

            characterManagementCallbacks.IdentifyEquipmentSuccessCallback.AddListener(
                OnIdentifyEquipmentSuccessCallback);
            characterManagementCallbacks.IdentifyEquipmentFailCallback.AddListener(
                OnIdentifyEquipmentFailedCallback);
        }

        /// <summary>
        /// Unsubscribes from the button and the shared callbacks, and kills a running slide so no
        /// tween touches the destroyed panel.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (identifyButton != null)
            {
                identifyButton.onClick.RemoveListener(OnIdentifyClicked);
            }

            if (movingTweener != null)
            {
                movingTweener.Kill();
            }

            if (characterManagementCallbacks != null)
            {
                characterManagementCallbacks.IdentifyEquipmentSuccessCallback.RemoveListener(
                    OnIdentifyEquipmentSuccessCallback);
                characterManagementCallbacks.IdentifyEquipmentFailCallback.RemoveListener(
                    OnIdentifyEquipmentFailedCallback);
            }
        }

        public void SetNewItem(EquipmentItemVO pItemVO, bool fastShow = false)
        {
            base.SetNewItem(pItemVO);
            prefixText.text = equipmentBalancingModel.GetItemPrefix(pItemVO);
            UpdateIdentifyButton();
            ShowPanel(fastShow);
        }

        public override void UpdateData()
        {
            if (isShown)
            {
                // Refreshes with fastShow true, so a data update snaps the panel into place
                // instead of replaying the slide.
                SetNewItem(EquipmentItem, true);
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
                // Completing the previous tween with callbacks runs OnTweenComplete, which clears
                // movingTweener before a new tween may be stored.
                movingTweener.Complete(true);
            }

            if (fastShow == true)
            {
                // Only y changes; x keeps its current value.
                movingPanel.anchoredPosition = new Vector2(movingPanel.anchoredPosition.x, 0);
            }
            else
            {
                movingTweener =
                    movingPanel.DOAnchorPosY(0, animationDuration, false).SetEase(Ease.OutCubic).OnComplete(
                        OnTweenComplete);
            }
        }

        private void HidePanel()
        {
            isShown = false;
            // Slides down to -1200 over 0.5 seconds with an OutCubic ease.
            movingTweener = movingPanel.DOAnchorPosY(hiddenPanelPositionY, animationDuration, false)
                .SetEase(Ease.OutCubic).OnComplete(OnTweenComplete);
        }

        private void OnTweenComplete()
        {
            // Clearing the reference stops ShowPanel and OnDestroy from acting on a tween that has
            // already ended.
            movingTweener = null;
        }

        private void UpdateIdentifyButton()
        {
            if (identifyButton != null && EquipmentItem != null)
            {
                // The button stays clickable only while at least one ability is not yet visible.
                identifyButton.interactable = !EquipmentItem.AreAllAbilitiesVisible;
            }
        }

        private void OnIdentifyClicked()
        {
            // The popup is parented to the dialog root and receives the item plus the confirm and
            // cancel handlers.
            uiManager.Show(UiElementNames.EQUIPMENT_IDENTIFY_CONFIRMATION_POPUP,
                new EquipmentIdentifyConfirmationPopupVO(
                    EquipmentItem,
                    OnIdentifyConfirmed,
                    OnIdentifyCanceled
                ),
                rootDialogRectTransform);
        }

        private void OnIdentifyConfirmed(Currency expectedHC1Cost)
        {
            onIdentifyClick(this, expectedHC1Cost);
        }

        private void OnIdentifyCanceled()
        {
        }

        private void OnIdentifyEquipmentSuccessCallback(IdentifyEquipItemVO pIdentifyEquipItemVO)
        {
            // The success callback is shared, so only the widget holding the identified item
            // reacts. UpdateData redraws only while the panel is shown, and the separate button
            // update covers a hidden panel.
            if (EquipmentItem != null && EquipmentItem.GetItem.id == pIdentifyEquipItemVO.ItemId)
            {
                UpdateData();
                UpdateIdentifyButton();
            }
        }

        private void OnIdentifyEquipmentFailedCallback(int pError)
        {
        }
    }
}
