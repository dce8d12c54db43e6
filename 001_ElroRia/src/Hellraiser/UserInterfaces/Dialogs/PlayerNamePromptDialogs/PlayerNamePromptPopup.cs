/*
 * Lets the player enter a name. Each submit first checks the text locally (3 to 15 characters)
 * and, if it passes, dispatches the name on UpdateAccountDataPreServerSignal. The result comes
 * back through AccountCallbacks, whose listeners are added in InitPopupView and removed in
 * OnDestroy. Success closes the popup; failure re-runs ValidateName with the returned error code
 * so the matching message appears. Every check starts by resetting the label and both overlays.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PlayerNamePromptDialogs
{
    public class PlayerNamePromptPopup : BaseConfirmationPopup
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        
        [Inject]
        public UpdateAccountDataPreServerSignal UpdateAccountDataPreServerSignal { get; set; }

        [SerializeField]
        private TextMeshProUGUI playerNameLabel;

        [SerializeField]
        private TMP_InputField playerNameInputField;
        
        [SerializeField]
        private GameObject playerNameSuccessOverlay;
        
        [SerializeField]
        private GameObject playerNameErrorOverlay;

        public override void InitPopupView()
        {
            this.GetWidgetInstance<HeaderWidget>().Initialize(global::Core.Localization.Localize.Text("setPlayerNameDialog_title"));
            
            ResetAllFieldStatuses();
            
            // The placeholder graphic must be a TextMeshProUGUI for the cast below to succeed.
            playerNameLabel.text = global::Core.Localization.Localize.Text("setPlayerNameDialog_instructionsLabel");
            ((TextMeshProUGUI) playerNameInputField.placeholder).text =
                global::Core.Localization.Localize.Text("setPlayerNameDialog_instructionsLabel") + "...";
            
            var submitButton = GetButtonByContainerName("SubmitButton");
            submitButton.onClick.AddListener(OnSubmitButtonClick);
            submitButton.text = global::Core.Localization.Localize.Text("setPlayerNameDialog_button_submit");
            
            AccountCallbacks.UpdateAccountDataSuccessCallback.AddListener(OnUpdateAcountDataSuccess);
            AccountCallbacks.UpdateAccountDataFailCallback.AddListener(OnUpdateAcountDataFail);
        }

        protected override void OnDestroy()
        {
            AccountCallbacks.UpdateAccountDataSuccessCallback.RemoveListener(OnUpdateAcountDataSuccess);
            AccountCallbacks.UpdateAccountDataFailCallback.RemoveListener(OnUpdateAcountDataFail);
            
            base.OnDestroy();
        }

        private void OnSubmitButtonClick()
        {
            ResetAllFieldStatuses();
            
            // Submitting starts from OK, so only the local length checks can reject the name here.
            var e = ErrorCodes.OK;
            
            if (!ValidateName(e))
            {
                return;
            }
            
            string playerName = playerNameInputField.text;
            // The popup stays open until a success or fail callback arrives.
            UpdateAccountDataPreServerSignal.Dispatch(playerName);
        }

        private void OnUpdateAcountDataSuccess()
        {
            Close();
        }
        
        private void OnUpdateAcountDataFail(ErrorCodes error)
        {
            ResetAllFieldStatuses();
            
            ValidateName(error);
        }

        /// <summary>
        /// Local checks override the passed code, and the switch maps the final code to a message.
        /// Example: a server NAME_ALREADY_IN_USE for a 6-character name passes the length checks
        /// and shows the name-in-use text, while a 2-character name shows too-short whatever code
        /// was passed.
        /// </summary>
        private bool ValidateName(ErrorCodes e)
        {
            string playerName = playerNameInputField.text;
            
            // Lengths count the UTF-16 characters of the text as typed, with no trimming; 3 and 15
            // are both accepted.
            if (string.IsNullOrEmpty(playerName))
            {
                // NAME_EMPTY has no case of its own in the switch, so an empty name shows the
                // generic invalid-name message.
                e = ErrorCodes.NAME_EMPTY;
            }
            else if (playerName.Length < 3)
            {
                e = ErrorCodes.NAME_TOO_SHORT;
            }
            else if (playerName.Length > 15)
            {
                e = ErrorCodes.NAME_TOO_LONG;
            }
            
            switch (e)
            {
                case ErrorCodes.OK:
                    break;
                case ErrorCodes.NAME_ALREADY_IN_USE:
                    SetErrorLabel("setPlayerNameDialog_nameInUse");
                    return false;
                case ErrorCodes.NAME_CONTAINS_ILLEGAL_CHARS:
                    SetErrorLabel("setPlayerNameDialog_nameContainsIllegalChars");
                    return false;
                case ErrorCodes.NAME_TOO_SHORT:
                    SetErrorLabel("setPlayerNameDialog_nameIsTooShort");
                    return false;
                case ErrorCodes.NAME_TOO_LONG:
                    SetErrorLabel("setPlayerNameDialog_nameIsTooLong");
                    return false;
                default:
                    SetErrorLabel("setPlayerNameDialog_invalidName");
                    return false;
            }
    
            // Reached only when the code is still OK; on submit this shows the success overlay
            // before the server has answered.
            playerNameSuccessOverlay.SetActive(true);
            return true;
        }
        
        /// <summary>
        /// Error state: the localized message in red plus the error overlay.
        /// </summary>
        private void SetErrorLabel(string textId)
        {
            playerNameLabel.text = global::Core.Localization.Localize.Text(textId);
            playerNameLabel.color = Color.red;
            playerNameErrorOverlay.SetActive(true);
        }
        
        /// <summary>
        /// Returns the label to the instruction text and its default colour and hides both
        /// overlays, so no earlier result stays visible.
        /// </summary>
        private void ResetAllFieldStatuses()
        {
            playerNameLabel.text = global::Core.Localization.Localize.Text("setPlayerNameDialog_instructionsLabel");
            playerNameLabel.color = new Color(0.4392157f, 0.5254902f, 0.58431375f);
            playerNameSuccessOverlay.SetActive(false);
            playerNameErrorOverlay.SetActive(false);
        }
    }
}
