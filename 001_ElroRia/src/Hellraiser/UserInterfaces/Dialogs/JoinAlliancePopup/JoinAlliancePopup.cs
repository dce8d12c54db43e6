/*
 * Confirms that the player has joined an alliance. It reads the alliance name and crest from the
 * account's alliance model. The OK button in "JoinButtonContainer" closes the popup and then runs
 * the optional confirm callback from JoinAlliancePopupPropertiesVO.
 */
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using Core.Localization;

using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.JoinAlliancePopup
{
    public class JoinAlliancePopup : AViewController<JoinAlliancePopupPropertiesVO>
    {
        [SerializeField]
        TextMeshProUGUI titleTxt;
        [SerializeField]
        TextMeshProUGUI descriptionTxt;

        UIButton okButton;

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        
        [Inject]
        public IconFactory IconFactory { get; set; }

        public override void Initialize()
        {
            okButton = GetButtonByContainerName("JoinButtonContainer");
            okButton.onClick.AddListener(OnJoinClicked);
            okButton.text = Localize.Text("basic_dialog_ok");

            // Assumes the account already has alliance data, since its name and crest are read
            // without checks.
            var alliance = AccountDataModel.AllianceModel.AllianceBasicData;

            titleTxt.text = Localize.Text("alliance_joined_title");
            // {AllianceName} in the localized text is replaced with the alliance's name.
            descriptionTxt.text = Localize.Text("alliance_joined_description", new System.Collections.Hashtable
            {
                {"{AllianceName}", alliance.Name}
            });
            var crestWidget = GetWidgetInstance<AllianceCrestWidget>();
            crestWidget.Initialize(alliance.AllianceCrest);
        }

        private void OnJoinClicked()
        {
            // The popup closes before the callback runs, so the callback may open other views.
            Close();
            if (Properties.OnConfirmClicked != null)
            {
                Properties.OnConfirmClicked();
            }
        }
    }
}
