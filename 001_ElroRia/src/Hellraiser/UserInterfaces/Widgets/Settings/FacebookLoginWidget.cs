/*
 * Shows whether the account is linked to Facebook and runs the Facebook login flow from the
 * settings panel. Initialize stores the login signal, UI manager and reinit signal, then calls
 * RefreshButtonStates, which reads the stored IsLinkedWithFacebook preference to show either the
 * connected label or the connect button. A connect click dispatches a login request carrying three
 * callbacks for success, failure and account override, and each of them ends by showing a popup,
 * refreshing the buttons, or both. A server error saying the Facebook player already exists is
 * treated as a link: the flag is saved and the buttons refresh. Initialize must run before any
 * click, since every handler uses the fields it sets.
 */
using Core.Localization;
using Facebook.Unity;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    public class FacebookLoginWidget : Widget
    {
        /// <summary>
        /// Client error code that OnFacebookLoginFailed ignores: no popup is shown when this code
        /// arrives.
        /// </summary>
        private const int PLAYER_CANCELED_ERROR_CODE = -27;

        /// <summary>
        /// Filled with the localized Facebook description at the end of Initialize.
        /// </summary>
        [SerializeField]
        private TMPro.TextMeshProUGUI descriptionTxt;

        private LoginWithFacebookSignal connectToFacebook;
        private UIManager uiManager;
        private ReinitGameSignal reinitGame;

        /// <summary>
        /// The fields are assigned before RefreshButtonStates runs, because the handlers it wires
        /// up use connectToFacebook, uiManager and reinitGame.
        /// </summary>
        public void Initialize(LoginWithFacebookSignal pConnectToFacebook, UIManager pUiManager, ReinitGameSignal pReinitGame)
        {
            connectToFacebook = pConnectToFacebook;
            uiManager = pUiManager;
            reinitGame = pReinitGame;

            RefreshButtonStates();

            descriptionTxt.text = Localize.Text("settings_facebook_description");
        }

        /// <summary>
        /// Looks up both buttons by container name and sets their localized labels on every call.
        /// The IsLinkedWithFacebook preference, false when missing, decides which parent container
        /// is active. It runs at initialization and again whenever the link state may have changed.
        /// </summary>
        private void RefreshButtonStates()
        {
            IAccountPreferenceModel preferencesModel = Things.Get<IAccountPreferenceModel>();

            UIButton connectButton = GetButtonByContainerName("ConnectButton");
            connectButton.text = Localize.Text("settings_facebook_connect");

            UIButton connectedButton = GetButtonByContainerName("FacebookConnected");
            connectedButton.text = Localize.Text("settings_facebook_connected");

            if (preferencesModel.GetBool(EPreferenceKey.IsLinkedWithFacebook, false))
            {
                // The parent object is toggled rather than the button, so the whole container
                // shows or hides. The connected button is made non-interactable, so it serves only
                // as a status label.
                connectedButton.Button.transform.parent.gameObject.SetActive(true);
                connectedButton.Button.interactable = false;
                connectedButton.Button.onClick.AddListener(OnFacebookDisconnectClicked);

                connectButton.Button.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                // Clearing the OpenInNewTabButton press listeners before adding one keeps repeated
                // refreshes from registering OnFacebookConnectClicked more than once.
                connectButton.GetComponent<WebGL.Plugins.UI.OpenInNewTabButton>().OnPress.RemoveAllListeners();
                connectButton.GetComponent<WebGL.Plugins.UI.OpenInNewTabButton>().OnPress.AddListener(OnFacebookConnectClicked);
                
                connectedButton.Button.transform.parent.gameObject.SetActive(false);
            }
        }

        private void OnFacebookDisconnectClicked()
        {
            // Facebook should not be able to disconnect
        }

        /// <summary>
        /// Starts connecting the facebook account
        /// </summary>
        private void OnFacebookConnectClicked()
        {
            // The login command receives all three callbacks in one VO and decides which of them
            // fires.
            connectToFacebook.Dispatch(new LoginWithFacebookVO(OnFacebookLoginSuccess, OnFacebookLoginFailed, OnAccountOverride));
        }

        /// <summary>
        /// A true value picks the "restored" texts; after the popup is dismissed, it tracks the
        /// ACCOUNT_DATA_RESTORED funnel step and dispatches a game reinit. A false value picks the
        /// "bound" texts and only refreshes the buttons.
        /// </summary>
        private void OnAccountOverride(bool didOverride)
        {
            string titleText;
            string descriptionText;

            if (didOverride)
            {
                titleText = Localize.Text("account_restored_title");
                descriptionText = Localize.Text("account_restored_description");
            }
            else
            {
                titleText = Localize.Text("account_bound_title");
                descriptionText = Localize.Text("account_bound_description");
            }
            
            // The lambda runs when the player dismisses the popup, so the reinit or refresh waits
            // until then.
            uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(titleText, descriptionText, () =>
            {
                if (didOverride)
                {
                    Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.ACCOUNT_DATA_RESTORED);
                    reinitGame.Dispatch();
                }
                else
                {
                    RefreshButtonStates();
                }
            }));            
        }

        /// <summary>
        /// A server error is checked first, so if both values are set, clientError is ignored.
        /// PLAYER_EXISTS_FACEBOOK is handled like a link: the flag is set to true, saved and the
        /// buttons refresh. Any other server error shows its own error popup. Any client error
        /// except -27 shows GENERAL_ERROR. If neither value is set, nothing happens.
        /// </summary>
        private void OnFacebookLoginFailed(ErrorCodes? serverError, int? clientError)
        {
            if (serverError.HasValue)
            {
                if (serverError.Value == ErrorCodes.PLAYER_EXISTS_FACEBOOK)
                {
                    IAccountPreferenceModel preferencesModel = Things.Get<IAccountPreferenceModel>();

                    preferencesModel.SetBool(EPreferenceKey.IsLinkedWithFacebook, true);
                    // Save persists the flag written by SetBool, so the following
                    // RefreshButtonStates and later reads see the account as linked.
                    preferencesModel.Save();
                    
                    RefreshButtonStates();
                }
                else
                {
                    uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(serverError.Value));
                }
            }
            else if (clientError.HasValue)
            {
                var errorCode = clientError.Value;
                if (errorCode != PLAYER_CANCELED_ERROR_CODE)
                {
                    uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(ErrorCodes.GENERAL_ERROR));
                }
            }
        }

        /// <summary>
        /// RefreshButtonStates is called right away instead of from the popup callback, so the
        /// buttons update while the popup is still open.
        /// </summary>
        private void OnFacebookLoginSuccess()
        {
            uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(
                Localize.Text("account_bound_title"),
                Localize.Text("account_bound_description"),
                () =>
                {
                    
                }));
            RefreshButtonStates();
        }
    }
}
