/*
 * Specializes the shared confirmation popup for registration, with RegistrationConfirmationPopupVO
 * as its properties type; its setup hook only writes the title.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RegistrationDialogs
{
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
    using ElroRia.RockyCore.AccountHandling.Models;
    using ElroRia.RockyCore.ProtobufNet.Commands;
    using TMPro;
    using UnityEngine;

    public class RegistrationConfirmationPopup : BaseConfirmationPopup<RegistrationConfirmationPopupVO>
    {
        [SerializeField]
        private TextMeshProUGUI titleField;

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void InitPopupView()
        {
            // The localized welcome text is wrapped in a TextMeshPro rich-text colour tag, so the
            // title is drawn in that fixed colour whatever the field's default colour is.
            this.titleField.text = "<color=#FF391FFF>" + global::Core.Localization.Localize.Text("welcome_title") + "</color>";
        }
    }
}
