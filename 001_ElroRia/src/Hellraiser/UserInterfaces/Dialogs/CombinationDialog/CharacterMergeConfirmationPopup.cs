/*
 * Shows a confirmation for merging one actor into another: both names and icons, the price, an
 * info message, a title and the success chance. The confirm button does not finish the merge
 * itself; it starts the CostCheckFlowComponent, which was initialised with the price and is handed
 * OnConfirmClick. OnConfirmClick takes the Currency it is given, passes it to the caller's
 * OnCombination and closes the popup, so the merge is left to the caller.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using ElroRia.UserInterface.Widgets;
using TMPro;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog
{
    /// <summary>
    /// Confirmation dialog for merging Chars.
    /// </summary>
    public class CharacterMergeConfirmationPopup : BaseConfirmationPopup<CharacterMergeConfirmationPopupVO>
    {
        [SerializeField] TextMeshProUGUI txtCost;
        [SerializeField] TextMeshProUGUI txtFusionInformation;

        [SerializeField] TextMeshProUGUI textChanceTitle;
        [SerializeField] TextMeshProUGUI textChanceValue;

        [SerializeField] Transform charAnchor1;
        [SerializeField] Transform charAnchor2;

        [SerializeField] CostCheckFlowComponent costCheckFlow;

        [SerializeField] TextMeshProUGUI charNameField1;
        [SerializeField] TextMeshProUGUI charNameField2;

        UpgradeSuccessSliderWidget upgradeSuccessSliderWidget;

        [Inject]
        public ActorsBalancingModel ActorsBalancingModel { get; set; }

        public override void InitPopupView()
        {
            var confirmButton = GetButtonByContainerName("btnConfirm");
            // The click only starts the cost check; the confirmation reaches this popup later
            // through the callback passed to costCheckFlow.Initialize below.
            confirmButton.onClick.AddListener(costCheckFlow.TriggerPurchaseFlow);
            confirmButton.text = Localize.Text("button_confirm");

            var cancelButton = GetButtonByContainerName("btnCancel");
            cancelButton.onClick.AddListener(OnBackClick);
            cancelButton.text = Localize.Text("basic_dialog_cancel");

            txtCost.text = Localize.Text("combinationSystem_combinationDialog_costs_header");

            // Hands OnConfirmClick to the flow as its callback, with the price and tracking ID
            // taken straight from the view properties.
            costCheckFlow.Initialize(new CostVO(Properties.Price), OnConfirmClick, this.rectTransform(), Properties.ShopClickSourceTrackingID);

            charNameField1.text = Properties.ActorToUpgarde.Name;
            charNameField2.text = Properties.ActorToSacrifice.Name;

            // The kept actor's icon goes under the first anchor and the sacrificed one under the
            // second, matching the order of the two name fields above.
            Things.Get<IconFactory>().CreateCharacterIcon(Properties.ActorToUpgarde, charAnchor1.rectTransform());
            Things.Get<IconFactory>().CreateCharacterIcon(Properties.ActorToSacrifice, charAnchor2.rectTransform());

            txtFusionInformation.text = Properties.Message;

            GetWidgetInstance<HeaderWidget>().Initialize(Properties.TitleMessage);

            textChanceTitle.text = Localize.Text("fusionSystem_fusionConfirmationDialog_chance_header");
            textChanceValue.text = Localize.Percentage(Properties.Chance);
        }

        /// <summary>
        /// Forwards the Currency from the cost check flow unchanged; a null OnCombination is
        /// skipped, but the popup still closes.
        /// </summary>
        public void OnConfirmClick(Currency expectHC1Cost)
        {
            Properties.OnCombination?.Invoke(expectHC1Cost);
            Close();
        }
    }
}
