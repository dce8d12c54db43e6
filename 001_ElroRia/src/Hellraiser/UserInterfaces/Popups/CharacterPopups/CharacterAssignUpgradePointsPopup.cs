using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using UnityEngine;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Balancing.VOs;
using UnityEngine.UI.Extensions;
using Core.Localization;
using System.Collections;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
    /// <summary>
    /// Lets the player spend, auto-assign or reset a hero's upgrade points. A save goes to the
    /// server, and the local actor model is updated only after the server confirms it.
    /// </summary>
    public class CharacterAssignUpgradePointsPopup : AViewController<CharacterAssignUpgradePointsPopupVO>
    {
        [SerializeField]
        private TextMeshProUGUI DetailsText;

        [SerializeField]
        private TextMeshProUGUI PointsRemainingText;

        [SerializeField]
        private Color RemainingTextColor;

        [SerializeField]
        private Color NonRemainingTextColor;

        private CharacterIconWidget CharacterIconWidget;
        private UICostButton saveButton;
        private UIButton resetAllButton;
        private UIButton autoAssignButton;

        private CharacterAssignPointsWidget _characterAssignPointsWidget;

        [Inject]
        public IconFactory iconFactory { get; set; }

        [Inject]
        public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        public override void Initialize()
        {
            this.GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("character_assign_points_title"), Close, null, null);

            CharacterIconWidget = this.GetWidgetInstance<CharacterIconWidget>();
            CharacterIconWidget.Init(Properties.Actor);

            //buttons and their texts
            autoAssignButton = GetButtonByContainerName("AssignBtnContainer");
            autoAssignButton.text = Localize.Text("character_assign_points_assign_btn");
            autoAssignButton.onClick.AddListener(OnAutoAssignClicked);

            resetAllButton = GetButtonByContainerName("ResetBtnContainer");
            resetAllButton.text = Localize.Text("character_assign_points_reset_btn");
            resetAllButton.onClick.AddListener(OnResetAllClicked);

            saveButton = GetButtonByContainerName("SaveBtnContainer") as UICostButton;
            // Starts at cost 0; UpdateButtonStates sets the real reassign fee.
            saveButton.Initialize(new CostVO(0), OnSaveConfirmed, this.rectTransform(), 24, Localize.Text("character_assign_points_save_btn") + "\n");
            // Clicking only starts the purchase flow; the request is sent from OnSaveConfirmed
            // once the flow confirms.
            saveButton.onClick.AddListener(OnSaveClicked);

            DetailsText.text = Localize.Text("character_assign_points_description");

            _characterAssignPointsWidget = this.GetWidgetInstance<CharacterAssignPointsWidget>();

            // Must run before the two updates below, which read the widget's state.
            _characterAssignPointsWidget.Init(SendProtoNetMessageSignal, Properties.Actor, OnSpentPointChanged);

            UpdateRemainingText();
            UpdateButtonStates();
        }

        private void OnSpentPointChanged()
        {
            RefreshData();
        }

        private void RefreshData()
        {
            _characterAssignPointsWidget.RefreshData();
            UpdateRemainingText();
            UpdateButtonStates();
        }

        public override void Close()
        {
            autoAssignButton.onClick.RemoveListener(OnAutoAssignClicked);
            resetAllButton.onClick.RemoveListener(OnResetAllClicked);
            saveButton.onClick.RemoveListener(OnSaveClicked);

            // Also drops pending reply listeners, so a server answer that arrives after closing
            // does not reach this popup.
            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

            base.Close();
        }

        private void OnAutoAssignClicked()
        {
            _characterAssignPointsWidget.AutoAssignPoints();
            UpdateButtonStates();
        }

        private void OnResetAllClicked()
        {
            _characterAssignPointsWidget.ResetAll();
            RefreshData();
        }

        /// <summary>
        /// Listeners are attached only while a request is pending. Each reply handler removes both,
        /// so every save handles exactly one answer.
        /// </summary>
        private void OnSaveConfirmed(Currency hcCost)
        {
            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.AddListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.AddListener(OnHeroUpgradePointsFailure);

            _characterAssignPointsWidget.SendServerRequest();
        }

        private void OnSaveClicked()
        {
            saveButton.TriggerPurchaseFlow();
        }

        private void OnHeroUpgradePointsSuccess(ActorDataModel actor)
        {
            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

            // Must come before RefreshData so the fee shown recomputes against the saved amounts.
            // SetUnchanged turns saving off again.
            _characterAssignPointsWidget.UpdateActorStats();
            _characterAssignPointsWidget.SetUnchanged();

            // The callback is optional and may be null.
            if(Properties.PointsAssignedCallback != null)
            {
                Properties.PointsAssignedCallback();
            }

            RefreshData();
            Close();
        }

        /// <summary>
        /// The popup stays open with the edits kept, so the player can save again.
        /// </summary>
        private void OnHeroUpgradePointsFailure(int error)
        {
            CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.RemoveListener(OnHeroUpgradePointsSuccess);
            CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.RemoveListener(OnHeroUpgradePointsFailure);

            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error), null);
        }

        private void UpdateRemainingText()
        {
            // The unspent count is highlighted in RemainingTextColor only while points are left.
            var hex = _characterAssignPointsWidget.UnspentPoints > 0 ? RemainingTextColor.ColorToHex() : NonRemainingTextColor.ColorToHex();

            var spentPoints = "<color=" + hex + ">" + _characterAssignPointsWidget.UnspentPoints + "</color>";
            // "{X}" in the localized text is replaced by the coloured count.
            var localReplacements = new Hashtable
            {
                {
                    "{X}", spentPoints
                }
            };

            PointsRemainingText.text = Localize.Text("character_assign_points_remaining", localReplacements);
        }

        private void UpdateButtonStates()
        {
            // Saving is enabled only after an edit since opening or since the last successful
            // save.
            saveButton.interactable = _characterAssignPointsWidget.HasChanged;

            // The fee depends only on points removed from saved amounts, so pure additions cost
            // nothing.
            var hardcoreCurrency = new Currency(2, _characterAssignPointsWidget.GetSkillPointReassignCost());
            saveButton.UpdateCost(new CostVO(hardcoreCurrency));
            // Reset is offered whenever any point is spent.
            resetAllButton.interactable = (_characterAssignPointsWidget.MaxPoints - _characterAssignPointsWidget.UnspentPoints) > 0;
            autoAssignButton.interactable = (_characterAssignPointsWidget.UnspentPoints > 0);
        }
    }
}
