/*
 * Shows Google Play Services account binding in settings on Android and runs the bind flow.
 * InitializeForAndroid stores its dependencies, wires the connect button, sets localized texts and
 * the Google Play icon, then shows the connect or connected state depending on whether a
 * SocialConnectID preference exists. A click subscribes to the bind result callbacks and checks
 * the GET_ACCOUNTS permission. With the permission, it also subscribes to Google Play auth failure
 * and dispatches the connect signal; without it, it shows a popup that can request the permission.
 * Each result handler unsubscribes the bind callbacks before showing its popup, and a bind that
 * overrode the account leads to a game reinit once that popup is dismissed.
 */
using Core;
using Core.AndroidNative;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.Serialization;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    public class SocialConnectWidget : Widget
    {
        /// <summary>
        /// Assigned to socialConnectImage in InitializeForAndroid.
        /// </summary>
        [SerializeField]
        private Sprite playServicesIcon;

        [SerializeField]
        private Sprite gameCenterIcon;

        /// <summary>
        /// FormerlySerializedAs keeps the references that scenes and prefabs stored under the old
        /// underscored field names.
        /// </summary>
        [FormerlySerializedAs("_goConnected")]
        [SerializeField]
        private GameObject goConnected;

        [FormerlySerializedAs("_txtConnected")]
        [SerializeField]
        private TMPro.TextMeshProUGUI txtConnected;

        [FormerlySerializedAs("_txtServiceName")]
        [SerializeField]
        private TMPro.TextMeshProUGUI txtServiceName;

        [SerializeField]
        private UnityEngine.UI.Image socialConnectImage;

        private AccountCallbacks accountCallbacks;
        private UIManager uiManager;
        private ReinitGameSignal reinitGameSignal;
        /// <summary>
        /// May be null; OnAccountBindSuccess checks it before dispatching.
        /// </summary>
        private SoftResetFacebookConnectionSignal softResetFacebookConnection;

        private UIButton connectButton;


        private ConnectToGPServicesSignal connectToGpServicesSignal;

        public void InitializeForAndroid(AccountCallbacks pAccountCallbacks, UIManager pUIManager, ReinitGameSignal pReinitGameSignal
            , ConnectToGPServicesSignal pConnectToGPServicesSignal
            , SoftResetFacebookConnectionSignal pSoftResetFacebookConnection)
        {
            accountCallbacks = pAccountCallbacks;
            uiManager = pUIManager;
            reinitGameSignal = pReinitGameSignal;
            connectToGpServicesSignal = pConnectToGPServicesSignal;
            softResetFacebookConnection = pSoftResetFacebookConnection;

            connectButton = GetButtonByContainerName("SocialConnectButton");
            connectButton.onClick.AddListener(OnConnectToSocialServicesClick);

            connectButton.text = Localize.Text("account_bind_connect");
            txtConnected.text = Localize.Text("account_bind_connected");
            
            txtServiceName.text = Localize.Text("account_bound_google_play");
            socialConnectImage.sprite = playServicesIcon;

            UpdateConnectedState();
        }

        public void Hide()
        {
            SetParentActive(false);
        }

        /// <summary>
        /// Only the presence of the SocialConnectID key matters, not its value. Exactly one of the
        /// connect button and the connected group is active.
        /// </summary>
        private void UpdateConnectedState()
        {
            IAccountPreferenceModel preferences = Things.Get<IAccountPreferenceModel>();
            connectButton.gameObject.SetActive(!preferences.HasKey(EPreferenceKey.SocialConnectID));
            goConnected.SetActive(preferences.HasKey(EPreferenceKey.SocialConnectID));
        }

        /// <summary>
        /// The bind listeners are added before the permission check on every click, so they are
        /// already registered by the time a bind result arrives.
        /// </summary>
        private void OnConnectToSocialServicesClick()
        {
            accountCallbacks.OnAccountBindFailCallback.AddListener(OnAccountBindFailed);
            accountCallbacks.OnAccountBindSuccessCallback.AddListener(OnAccountBindSuccess);

            CheckPermissions();
        }

        /// <summary>
        /// Forwards an integer error to the string overload, formatted with the invariant culture
        /// so the text does not vary by locale.
        /// </summary>
        private void OnSSAuthenticationFailed(int error)
        {
            OnSSAuthenticationFailed(error.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
        }

        /// <summary>
        /// Removes all four listeners the click flow may have added. An error text containing
        /// SERVICE_VERSION_UPDATE_REQUIRED shows the Google Play out-of-date message; any other
        /// text shows a generic bind error.
        /// </summary>
        private void OnSSAuthenticationFailed(string error)
        {
            accountCallbacks.GameCenterAuthFailCallback.RemoveListener(OnSSAuthenticationFailed);
            accountCallbacks.GooglePlayAuthFailCallback.RemoveListener(OnSSAuthenticationFailed);
            accountCallbacks.OnAccountBindFailCallback.RemoveListener(OnAccountBindFailed);
            accountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnAccountBindSuccess);

            if (error.Contains("SERVICE_VERSION_UPDATE_REQUIRED"))
            {
                uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(Localize.Text("error_title"),Localize.Text("account_bound_google_play_outofdate")));
            } else {
                uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(Localize.Text("error_title"), Localize.Text("account_bound_error_8")));                
            }

        }

        /// <summary>
        /// Unsubscribes both bind callbacks, then shows the error popup built from the server error
        /// code.
        /// </summary>
        private void OnAccountBindFailed(ElroRia.Hellraiser.Net.Generated.ErrorCodes errorCode)
        {
            accountCallbacks.OnAccountBindFailCallback.RemoveListener(OnAccountBindFailed);
            accountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnAccountBindSuccess);
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCode));
        }

        /// <summary>
        /// UpdateConnectedState runs immediately. The popup's dismissal callback acts only when
        /// didOverride is true: it soft-resets the Facebook connection if that signal was supplied,
        /// then dispatches the game reinit.
        /// </summary>
        private void OnAccountBindSuccess(bool didOverride)
        {
            accountCallbacks.OnAccountBindFailCallback.RemoveListener(OnAccountBindFailed);
            accountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnAccountBindSuccess);
            
            uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(
                Localize.Text("account_bound_title"),
                Localize.Text("account_bound_description"),
                () =>
                {
                    if (didOverride) {

                            if(softResetFacebookConnection != null)
                            {
                                softResetFacebookConnection.Dispatch();
                            }
                        reinitGameSignal.Dispatch();
						}
                }));
            UpdateConnectedState();
        }

        /// <summary>
        /// With GET_ACCOUNTS granted, the auth-failure listener is added just before dispatching
        /// the connect signal; otherwise, the player is warned and no connect attempt is made.
        /// </summary>
        private void CheckPermissions()
        {
            if (HavePermissions())
            {
                accountCallbacks.GooglePlayAuthFailCallback.AddListener(OnSSAuthenticationFailed);
                connectToGpServicesSignal.Dispatch();
            }
            else
            {
                WarnAboutPermissions();
            }
        }

        /// <summary>
        /// Looks up the Android native service on every call, rather than keeping a reference to
        /// it.
        /// </summary>
        private bool HavePermissions()
        {
            AndroidNativeAPI nativeAPI = Modularity.GetService<AndroidNativeAPI>();
            return nativeAPI.HasPermission(AndroidPermissionsConstants.GET_ACCOUNTS);
        }

        private void WarnAboutPermissions()
        {
            // RequestPermissions is passed to the popup as its action. It only asks for the
            // permission and does not restart the connect flow.
            ErrorPopupVO errorPopupVO = new ErrorPopupVO(Localize.Text("error_permission_needed_title"), Localize.Text("error_account_permission_needed_description"), RequestPermissions, null);
            uiManager.Show(UiElementNames.ERROR_POPUP, errorPopupVO);
        }

        private void RequestPermissions()
        {
            AndroidNativeAPI nativeAPI = Modularity.GetService<AndroidNativeAPI>();
            nativeAPI.RequestPermission(AndroidPermissionsConstants.GET_ACCOUNTS);
        }
    }
}
