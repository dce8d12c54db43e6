/*
 * Shows a confirmation for upgrading one actor by sacrificing a list of others, with icons, the
 * sacrifice count, the price and a preview of the upgrade level and XP after the sacrifice.
 * InitPopupView builds the view and starts a coroutine that fills the progress bar one frame
 * later. Confirming goes through the CostCheckFlowComponent, which is handed OnConfirmClick; that
 * method subscribes to the fusion success and fail callbacks, hides the buttons, marks the popup
 * busy and dispatches DoHeroFusionPreServerSignal. Whichever result callback fires removes both
 * listeners, shows the success or error popup and closes this one.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.Shop.Components;
using UnityEngine;
using ElroRia.UserInterface.Widgets;
using UnityEngine.UI;
using TMPro;
using ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using System.Collections.Generic;
using System.Collections;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog
{
    using Localization = global::Core.Localization.Localize;

    /// <summary>
    /// Confirmation dialog for FusionMerging Chars.
    /// </summary>
    public class CharacterUpgradeConfirmationPopup : BaseConfirmationPopup<CharacterUpgradeConfirmationPopupVO>
    {
        [SerializeField] TextMeshProUGUI txtCost;
        [SerializeField] TextMeshProUGUI txtFusionInformation;

        [SerializeField] CostCheckFlowComponent costCheckFlow;

        [SerializeField] GameObject priceGameObject;

        [Header("Character Icons")]
        [SerializeField] Transform charAnchor1;
        [SerializeField] Transform charAnchor2;
        [SerializeField] Image plusSign;
        [SerializeField] GridLayoutGroup characterIconsGrid;
        [SerializeField] RectTransform actorsToSacrificeRectTransform;

        [Header("Character Names")]
        [SerializeField] TextMeshProUGUI charNameField1;
        [SerializeField] TextMeshProUGUI charNameField2;

        [Inject]
        public DoHeroFusionPreServerSignal DoHeroFusionPreServerSignal { get; set; }

        [Inject]
        public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        UIButton btnConfirm;
        UIButton btnCancel;

        ProgressBarWithExtraWithInfoWidget progressBarWithExtraWithInfoWidget;
        HeaderWidget headerWidget;

        /// <summary>
        /// Set once the fusion request is dispatched and not cleared afterwards; while set, the
        /// back action is ignored so the popup waits for a server result.
        /// </summary>
        bool isInProgress;

        public override void InitPopupView()
        {
            btnConfirm = GetButtonByContainerName("ConfirmButton");
            btnConfirm.onClick.AddListener(costCheckFlow.TriggerPurchaseFlow);
            btnConfirm.text = Localization.Text("button_confirm");

            btnCancel = GetButtonByContainerName("CancelButton");
            btnCancel.onClick.AddListener(OnBackClick);
            btnCancel.text = Localization.Text("basic_dialog_cancel");

            txtCost.text = Localization.Text("combinationSystem_combinationDialog_costs_header");

            costCheckFlow.Initialize(new CostVO(Properties.Price), OnConfirmClick, this.rectTransform(), Properties.ShopClickSourceTrackingID);

            charNameField1.text = Properties.ActorToUpgarde.Name;
            // The second name field shows how many actors are sacrificed, through the {X}
            // placeholder, rather than a name.
            charNameField2.text = Localization.Text("characterManagement_upgrade_confirmation_sacrifice_label", new Hashtable() { { "{X}", Properties.ActorsToSacrifice.Count } });

            // Pivot and both anchors of every icon are set to the centre of its parent, so each
            // created icon sits centred on its anchor.
            var pivot = new Vector2(.5f, .5f);

            var iconPlusSacrifice = Things.Get<IconFactory>().CreateCharacterIcon(Properties.ActorToUpgarde, charAnchor1.rectTransform());
            var transform = iconPlusSacrifice.rectTransform();
            transform.pivot = pivot;
            transform.anchorMin = pivot;
            transform.anchorMax = pivot;

            for (int i = 0; i < Properties.ActorsToSacrifice.Count; i++)
            {
                // All sacrifice icons share actorsToSacrificeRectTransform as their parent; an
                // empty list creates none, and the count text then shows 0.
                var icon = Things.Get<IconFactory>().CreateCharacterIcon(Properties.ActorsToSacrifice[i], actorsToSacrificeRectTransform);
                transform = icon.rectTransform();
                transform.pivot = pivot;
                transform.anchorMin = pivot;
                transform.anchorMax = pivot;
            }
            txtFusionInformation.text = Properties.Message;

            headerWidget = GetWidgetInstance<HeaderWidget>();
            headerWidget.Initialize(Properties.TitleMessage);

            progressBarWithExtraWithInfoWidget = GetWidgetInstance<ProgressBarWithExtraWithInfoWidget>();
            StartCoroutine(UpdateProgressBarAfterNextFrame());
        }

        private IEnumerator UpdateProgressBarAfterNextFrame()
        {
            yield return null;
            UpdateProgressBar();
        }

        private void UpdateProgressBar()
        {
            var fusionsBalancingModel = Things.Get<FusionsBalancingModel>();

            // Sums the progress each sacrificed actor gives the upgraded one; the float total is
            // only truncated to an int when it is handed to the widget.
            float xpIncrease = 0f;
            for (int i = 0; i < Properties.ActorsToSacrifice.Count; i++)
            {
                var actorToSacrifice = Properties.ActorsToSacrifice[i];
                xpIncrease += fusionsBalancingModel.CalculateUpgradeProgress(Properties.ActorToUpgarde, actorToSacrifice);
            }

            int currentXP = Properties.ActorToUpgarde.GetXp(ELevelLikeThing.UPGRADE);
            int currentLevel = Properties.ActorToUpgarde.GetLevel(ELevelLikeThing.UPGRADE);
            int maxLevel = Properties.ActorToUpgarde.GetMaxLevel(ELevelLikeThing.UPGRADE);

            int xpForNextLevel = 0;

            // Carries the combined XP over level thresholds until it falls short of the next one
            // or the max level is reached. Example: level 2 of 5, 30 XP, 80 gained, 100 needed for
            // level 3 and 150 for level 4: 110 >= 100, so the level becomes 3 with the remainder
            // 10 kept as the increase and current XP reset to 0; then 10 < 150 stops the loop, and
            // the bar shows level 3 at 0 XP plus 10 of 150.
            while (true)
            {
                xpForNextLevel = Properties.ActorToUpgarde.GetRequiredXpForUpgradeLevel(currentLevel + 1);
                if (!(currentLevel < maxLevel && currentXP + xpIncrease >= xpForNextLevel)) break;

                currentLevel++;
                // After a level-up the leftover stays in xpIncrease rather than currentXP, so the
                // bar shows it as gained XP on the new level.
                xpIncrease = (currentXP + xpIncrease) - xpForNextLevel;
                currentXP = 0;
            }

            progressBarWithExtraWithInfoWidget.SetInfo(new ProgressBarWithExtraVO()
            {
                currentLevel = currentLevel,
                maxLevel = maxLevel,
                currentXp = currentXP,
                xpIncrease = (int)xpIncrease,
                xpForNextLevel = xpForNextLevel,
                maxLevelTextId = "characterManagement_upgrade_upgrade_maxlevel_reached_label",
                animate = true,
            }, "characterManagement_upgrade_upgrade_progress_label");
        }

        public override void OnBackClick()
        {
            // Blocks cancel while a fusion request is pending, so the popup stays open until one
            // of the result callbacks closes it.
            if (isInProgress) return;
            base.OnBackClick();
        }

        public override void Close()
        {
            progressBarWithExtraWithInfoWidget.KillAnimations();
            base.Close();
        }

        public void OnConfirmClick(Currency expectHC1Cost)
        {
            // Listeners are added before the signal is dispatched, so a result that arrives as
            // soon as the signal is handled still reaches this popup.
            CharacterManagementCallbacks.FusionSuccessCallback.AddListener(FusionSuccessCallback);
            CharacterManagementCallbacks.FusionFailCallback.AddListener(FusionFailCallback);

            // Hides the parents of both buttons, so neither a second confirm nor a cancel can be
            // pressed while waiting.
            btnConfirm.transform.parent.gameObject.SetActive(false);
            btnCancel.transform.parent.gameObject.SetActive(false);

            isInProgress = true;

            // The fusion request carries server IDs, so the sacrifice list becomes its ServerID
            // values in list order, sent together with the Currency from the cost check.
            var actorsToSacrifice = new List<int>();
            for (int i = 0; i < Properties.ActorsToSacrifice.Count; i++)
            {
                actorsToSacrifice.Add(Properties.ActorsToSacrifice[i].ServerID);
            }

            DoHeroFusionPreServerSignal.Dispatch(new FusionVO(Properties.ActorToUpgarde.ServerID, actorsToSacrifice, expectHC1Cost));
        }

        void FusionFailCallback(int pError)
        {
            // Both handlers remove both listeners, so only the first result is handled and the
            // closed popup no longer receives fusion callbacks.
            CharacterManagementCallbacks.FusionSuccessCallback.RemoveListener(FusionSuccessCallback);
            CharacterManagementCallbacks.FusionFailCallback.RemoveListener(FusionFailCallback);

            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
            Close();
        }

        void FusionSuccessCallback(ActorDataModel pOldActorDataModel, ActorDataModel pUdatedActorDataModel, int pTyrannyEarned)
        {
            CharacterManagementCallbacks.FusionSuccessCallback.RemoveListener(FusionSuccessCallback);
            CharacterManagementCallbacks.FusionFailCallback.RemoveListener(FusionFailCallback);

            // The success popup gets the actor models from before and after the upgrade and the
            // earned amount, all passed on as the callback gave them.
            UiManager.Show(UiElementNames.CHARACTER_UPGRADE_SUCCESS_POPUP, new CharacterUpgradeSuccessPopupVO(pOldActorDataModel, pUdatedActorDataModel, pTyrannyEarned));
            Close();
        }
    }
}
