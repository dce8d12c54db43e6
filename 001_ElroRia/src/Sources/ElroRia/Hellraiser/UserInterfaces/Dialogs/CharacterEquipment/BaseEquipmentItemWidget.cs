/*
 * Displays one equipment item with its name, icon, stats and optional rank-up and level-up
 * buttons. SetInjections must run before Init, because Init subscribes to the callbacks object and
 * passes the root transform to the level-up button; SetNewItem needs Init first, since it uses
 * components that Init looks up. Level-up clicks start the cost button's purchase flow, whose
 * confirmation passes the cost and this widget to the owner's callback; rank-up clicks go straight
 * to their callback. Server success callbacks refresh the widget only when their item id matches
 * the shown item. OnDestroy removes every listener that Init and the buttons added.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    internal class BaseEquipmentItemWidget : Widget
    {
        [SerializeField]
        protected TMPro.TextMeshProUGUI nameTitleText;
        protected UIButton rankUpButton;
        protected UICostButton levelUpButton;
        protected Action<BaseEquipmentItemWidget> onRankUpClicked;
        protected Action<BaseEquipmentItemWidget, Currency> onLevelUpClicked;
        protected RectTransform rootDialogRectTransform;
        protected CharacterManagementCallbacks characterManagementCallbacks;
        protected EquipmentBalancingModel equipmentBalancingModel;
        protected EquipmentIconComponent equipmentIconComponent;
        protected EquipmentAbilityDetailsWidget equipmentAbilityDetailsWidget;
        /// <summary>
        /// Null after SetEmpty and before the first SetNewItem; it is only set through those two
        /// methods.
        /// </summary>
        public EquipmentItemVO EquipmentItem { get; private set; }

        /// <summary>
        /// Must be called before Init, which dereferences characterManagementCallbacks without
        /// checking it for null.
        /// </summary>
        public void SetInjections(RectTransform pRootDialogRectTransform, CharacterManagementCallbacks pCharacterManagementCallbacks, EquipmentBalancingModel pEquipmentBalancingModel)
        {
            rootDialogRectTransform = pRootDialogRectTransform;
            characterManagementCallbacks = pCharacterManagementCallbacks;
            equipmentBalancingModel = pEquipmentBalancingModel;
        }

        public void Init(Action<BaseEquipmentItemWidget> pOnRankClicked, Action<BaseEquipmentItemWidget, Currency> pOnLevelUpClicked, bool isLevelUpActive = true)
        {
            // Looked up lazily so that a repeated Init reuses the same components instead of
            // fetching them again.
            if (equipmentIconComponent == null)
            {
                equipmentIconComponent = GetWidgetInstance<EquipmentIconComponent>();
            }
            if (equipmentAbilityDetailsWidget == null)
            {
                equipmentAbilityDetailsWidget = GetWidgetInstance<EquipmentAbilityDetailsWidget>();
                equipmentAbilityDetailsWidget.Init();
            }
            if (rankUpButton == null)
            {
                rankUpButton = GetButtonByContainerName("RankUpButtonContainer");
                // The rank-up container is visible only when a rank callback is given, and this is
                // decided only on the first Init, inside the null check.
                rankUpButton.transform.parent.gameObject.SetActive(pOnRankClicked != null);
                rankUpButton.onClick.AddListener(OnRankUpClicked);
            }

            // With isLevelUpActive false the level-up button may never be fetched, and the null
            // checks in SetLevelUpPrice, SetNewItem, SetEmpty and OnDestroy then skip it.
            if (isLevelUpActive)
            {
                if (levelUpButton == null)
                {
                    levelUpButton = GetButtonByContainerName("LevelUpButtonContainer") as UICostButton;
                }
                levelUpButton.transform.parent.gameObject.SetActive(pOnLevelUpClicked != null);
                // Removing before adding keeps a repeated Init from registering OnLevelUpClicked
                // twice.
                levelUpButton.onClick.RemoveListener(OnLevelUpClicked);
                levelUpButton.onClick.AddListener(OnLevelUpClicked);
                // Starts with a zero cost; SetLevelUpPrice sets the real cost once an item is
                // shown. OnLevelUpConfirmed is registered here as the confirmation handler, and
                // the localized label gets a trailing newline.
                levelUpButton.Initialize(new CostVO(0), OnLevelUpConfirmed, rootDialogRectTransform, 15, Core.Localization.Localize.Text("equipmentDialog_levelUpButton") + "\n");
            }
            nameTitleText.text = string.Empty;
            onRankUpClicked = pOnRankClicked;
            onLevelUpClicked = pOnLevelUpClicked;
            // These subscriptions let the widget redraw itself when the server confirms an upgrade
            // or rank-up of its item.
            characterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener(OnUpgradeEquipmentSuccess);
            characterManagementCallbacks.UpgradeEquipmentFailCallback.AddListener(OnUpgradeEquipmentFail);
            characterManagementCallbacks.RankUpEquipmentSuccessCallback.AddListener(OnRankUpEquipmentSuccessCallback);
            characterManagementCallbacks.RankUpEquipmentFailCallback.AddListener(OnRankUpEquipmentFailedCallback);
        }

        protected virtual void OnDestroy()
        {
            // Null when SetInjections was never called, in which case Init never subscribed
            // anything either.
            if (characterManagementCallbacks != null)
            {
                characterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener(OnUpgradeEquipmentSuccess);
                characterManagementCallbacks.UpgradeEquipmentFailCallback.RemoveListener(OnUpgradeEquipmentFail);
                characterManagementCallbacks.RankUpEquipmentSuccessCallback.RemoveListener(OnRankUpEquipmentSuccessCallback);
                characterManagementCallbacks.RankUpEquipmentFailCallback.RemoveListener(OnRankUpEquipmentFailedCallback);
            }

            if (levelUpButton != null)
            {
                levelUpButton.onClick.RemoveListener(OnLevelUpClicked);
            }
            if (rankUpButton != null)
            {
                rankUpButton.onClick.RemoveListener(OnRankUpClicked);
            }
            onRankUpClicked = null;
            onLevelUpClicked = null;
        }

        /// <summary>
        /// Requires a non-null item. EquipmentItem is assigned first because SetLevelUpPrice and
        /// UpdateRankUpButton both read it.
        /// </summary>
        public virtual void SetNewItem(EquipmentItemVO pItemVO)
        {
            EquipmentItem = pItemVO;
            nameTitleText.text = EquipmentItemVO.GetName(EquipmentItem.CollectorsId);
            SetLevelUpPrice();

            if (levelUpButton != null)
            {
                levelUpButton.gameObject.SetActive(true);
            }
            if (rankUpButton != null)
            {
                rankUpButton.gameObject.SetActive(true);
                UpdateRankUpButton();
            }
            equipmentIconComponent.Init(pItemVO.Stars, pItemVO.GetItemLevel, pItemVO.GetSlotType, pItemVO.CollectorsId);
            equipmentAbilityDetailsWidget.SetBaseStats(pItemVO);
            equipmentAbilityDetailsWidget.SetAbilityStats(pItemVO);
        }

        private void SetLevelUpPrice()
        {
            if (levelUpButton == null)
            {
                return;
            }

            // Levels below 30 show the cost of the next level; for example, level 12 asks the
            // balancing model for level 13. Level 30 or above shows the max-level text in red and
            // disables the button.
            int level = EquipmentItem.GetItemLevel;
            if (level < 30)
            {
                Currency expectedHC1Cost = equipmentBalancingModel.GetBalancingUpgradeEquipmentCost(EquipmentItem.GetItem.definitionId, (level + 1));
                levelUpButton.UpdateCost(new CostVO(expectedHC1Cost));
                levelUpButton.interactable = true;
            }
            else
            {
                levelUpButton.SetStaticText(Core.Localization.Localize.Text("equipmentDialog_maxLevelReached"), Color.red);
                levelUpButton.interactable = false;
            }
        }
        /// <summary>
        /// Redraws the current item, so it must not be called while the widget is empty.
        /// </summary>
        public virtual void UpdateData()
        {
            SetNewItem(EquipmentItem);
        }

        /// <summary>
        /// Hides the buttons themselves, not their containers, so the containers' visibility set in
        /// Init stays as it was.
        /// </summary>
        public virtual void SetEmpty()
        {
            EquipmentItem = null;
            nameTitleText.text = string.Empty;
            if (levelUpButton != null)
            {
                levelUpButton.gameObject.SetActive(false);
            }
            if (rankUpButton != null)
            {
                rankUpButton.gameObject.SetActive(false);
            }
            equipmentIconComponent.InitEmpty();
            equipmentAbilityDetailsWidget.SetBaseStats(null);
            equipmentAbilityDetailsWidget.SetAbilityStats(null);
        }

        public virtual void Highlight(bool pHighlight)
        {
            // The frame color is reset to white on every call, whether or not the item is
            // highlighted.
            equipmentIconComponent.SetSelection(pHighlight);
            equipmentIconComponent.SetSelectionFrameColor(Color.white);
        }

        void UpdateRankUpButton()
        {
            if (rankUpButton != null)
            {
                // Once the secondary stats are maxed, the button is disabled and its label changes
                // to the fully-upgraded text.
                bool secondaryStatsMax = EquipmentItem.AreSecondaryStatsMaxed;
                rankUpButton.interactable = !secondaryStatsMax;
                if (secondaryStatsMax)
                {
                    rankUpButton.text = (Core.Localization.Localize.Text("equipmentDialog_fullyUpgraded"));
                }
                else
                {
                    rankUpButton.text = Core.Localization.Localize.Text("equipmentDialog_upgradeButton");
                }
            }
        }

        void OnLevelUpClicked()
        {
            // Does not call the owner directly; the cost button handles confirmation and then
            // invokes OnLevelUpConfirmed with the cost.
            levelUpButton.TriggerPurchaseFlow();
        }

        void OnLevelUpConfirmed(Currency expectedHC1Cost)
        {
            if (onLevelUpClicked != null)
            {
                // Passes this widget along so the owner knows which item to upgrade and at what
                // expected cost.
                onLevelUpClicked(this, expectedHC1Cost);
            }
        }

        void OnRankUpClicked()
        {
            if (onRankUpClicked != null)
            {
                onRankUpClicked(this);
            }
        }

        private void OnUpgradeEquipmentSuccess(LevelUpEquipItemVO pLevelUpEquipItemVO)
        {
            // The null check skips empty widgets, and the id match makes only the widget showing
            // the upgraded item redraw.
            if (EquipmentItem != null && EquipmentItem.GetItem.id == pLevelUpEquipItemVO.ItemId)
            {
                UpdateData();
            }
        }

        private void OnUpgradeEquipmentFail(int pError)
        {

        }

        private void OnRankUpEquipmentSuccessCallback(RankUpEquipItemVO pRankUpEquipItemVO)
        {
            // Applies the same filtering as the upgrade callback, so rank-ups of other items leave
            // this widget untouched.
            if (EquipmentItem != null && EquipmentItem.GetItem.id == pRankUpEquipItemVO.ItemId)
            {
                UpdateData();
            }
        }

        private void OnRankUpEquipmentFailedCallback(int pError)
        {

        }
    }
}
