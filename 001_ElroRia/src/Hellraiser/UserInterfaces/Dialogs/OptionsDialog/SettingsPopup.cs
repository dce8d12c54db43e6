/*
 * Builds the tabbed settings dialog and handles its email account actions. Initialize creates the
 * header and then the support, account and game tabs, places the Facebook, email and social
 * connect widgets inside the account tab, and opens on the game tab. Creating an account here
 * attaches credentials to the current account through SetNewAccountCredentials, with listeners
 * attached for each request and detached on either answer. Logging in instead saves the new
 * credentials, soft-resets the Facebook connection and reinitializes the game. Close sends the
 * preferences to the server before closing, while OnBackClick closes without doing so.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FeedbackBox.Model;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Notifications;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Settings;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class SettingsPopup : BaseOptionsPopup
    {
        [Inject]
        public SavePreferencesOnServerPreServerSignal SavePreferences { get; set; }

        [Inject]
        public VersionsModel VersionsModel { get; set; }

        [Inject]
        public FeedbackBoxManager FeedbackBoxManager { get; set; }

        [Inject]
        public NotificationManager Notifications { get; set; }

        [Inject]
        public LocaModel LocaModel { get; set; }

        private GameSettingsWidget _gameSettingsWidget;
        private AccountSettingsWidget _accountSettingsWidget;
        private FacebookLoginWidget _facebookLoginWidget;
        private SocialConnectWidget _socialConnectWidget;
        private EmailLoginWidget _emailLoginWidget;
        private SupportSettingsWidget _supportSettingsWidget;


        [Inject]
        public LoadAccountPreferencesSignal LoadAccountPreferencesSignal { get; set; }

        [Inject]
        public ConnectToGPServicesSignal ConnectToGPServicesSignal { get; set; }
        
        [Inject]
        public LoginWithFacebookSignal LoginWithFacebookSignal { get; set; }

        [Inject]
        public ReinitGameSignal ReinitGameSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        
        [Inject]
        public AccountDataModel AccountData { get; set; }

        [Inject]
        public SetAccountCredentialsPreServerSignal SetNewAccountCredentials { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccountData { get; set; }

        [Inject]
        public ConnectToFacebookSignal ConnectToFacebookSignal { get; set; }
        
        [Inject]
        public SoftResetFacebookConnectionSignal SoftResetFacebookConnection { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            var headerWidget = GetWidgetInstance<HeaderWidget>();
            // Close is the header's close action, so closing from the header goes through the
            // override below and saves preferences.
            headerWidget.Initialize(global::Core.Localization.Localize.Text("settings_dialog_title"), Close, null, null);
            
            var tabbedWidget = GetWidgetInstance<TabbedContentWidgetController>();
            // The tabbed widget writes its tab titles into the header's title field.
            tabbedWidget.titleTextField = headerWidget.TitleTextField;
            tabbedWidget.UpdateTitle();
            
            _supportSettingsWidget = tabbedWidget.GetWidgetInstance<SupportSettingsWidget>();
            _supportSettingsWidget.Initialize(VersionsModel, UiManager, FeedbackBoxManager, LocaModel);

            _accountSettingsWidget = tabbedWidget.GetWidgetInstance<AccountSettingsWidget>();
            _accountSettingsWidget.Initialize();

            // The Facebook, email and social widgets are looked up inside the account tab widget,
            // after that widget is initialized.
            _facebookLoginWidget = _accountSettingsWidget.GetWidgetInstance<FacebookLoginWidget>();
            _facebookLoginWidget.Initialize(LoginWithFacebookSignal, UiManager, ReinitGameSignal);

            _emailLoginWidget = _accountSettingsWidget.GetWidgetInstance<EmailLoginWidget>();
            _emailLoginWidget.Initialize(UiManager, AccountData, AccountCallbacks, SendServerMessageSignal,
                OnCreateAccountRequested, OnLoginRequested, true);

            _gameSettingsWidget = tabbedWidget.GetWidgetInstance<GameSettingsWidget>();
            _gameSettingsWidget.Initialize(Notifications, LocaModel, UiManager, LoadAccountPreferencesSignal);

            // The game settings tab is the one shown first.
            tabbedWidget.SwitchToWidget(_gameSettingsWidget);

            InitializeSocialWidget();
        }

        private void InitializeSocialWidget()
        {
            _socialConnectWidget = _accountSettingsWidget.GetWidgetInstance<SocialConnectWidget>();
            // This runs unconditionally and also hands the social widget the Facebook soft-reset
            // signal.
            _socialConnectWidget.InitializeForAndroid(AccountCallbacks, UiManager, ReinitGameSignal, ConnectToGPServicesSignal, SoftResetFacebookConnection);
        }
        

        private void OnCreateAccountRequested(string pEmail, string pPassword)
        {
            // Both handlers detach both listeners, so each request is answered only once.
            AccountCallbacks.SetAccountCredentialsSuccessfull.AddListener(OnSetAccountCredentialsSuccessfull);
            AccountCallbacks.SetAccountCredentialsFailed.AddListener(OnSetAccountCredentialsFailed);
            SetNewAccountCredentials.Dispatch(new NewAccountCredentialsVO(pEmail, pPassword));
        }

        private void OnSetAccountCredentialsSuccessfull()
        {
            AccountCallbacks.SetAccountCredentialsSuccessfull.RemoveListener(OnSetAccountCredentialsSuccessfull);
            AccountCallbacks.SetAccountCredentialsFailed.RemoveListener(OnSetAccountCredentialsFailed);
            // On success, the email widget switches to its logged-in state while the popup stays
            // open.
            _emailLoginWidget.ChangeState(EmailLoginState.LoggedIn);
        }

        private void OnSetAccountCredentialsFailed(ErrorCodes error)
        {
            AccountCallbacks.SetAccountCredentialsSuccessfull.RemoveListener(OnSetAccountCredentialsSuccessfull);
            AccountCallbacks.SetAccountCredentialsFailed.RemoveListener(OnSetAccountCredentialsFailed);
            // The failure is passed to the widget. The listeners are already detached, so a new
            // request attaches fresh ones.
            _emailLoginWidget.OnCreateAccountFailed(error);
        }

        private void OnLoginRequested(string pEmail, string pPassword)
        {
            // The credentials are queued on the model, then turned into a full AccountDataVO and
            // saved.
            AccountData.EnqueueNewAccountCredentials(new NewAccountCredentialsVO(pEmail, pPassword));
            AccountDataVO newAccount = AccountData.GetNewAccountVoFromEnqueuedAccountData();    
            SaveAccountData.Dispatch(newAccount);
            
            // After saving, the Facebook connection is soft-reset and the whole game is
            // reinitialized.
            SoftResetFacebookConnection.Dispatch();
            ReinitGameSignal.Dispatch();
        }

        public override void Close()
        {
            // Preferences are dispatched for saving on the server before the base close runs.
            SavePreferences.Dispatch();
            base.Close();
        }

        public override void OnBackClick()
        {
            // This calls the base close directly, so the back action skips the SavePreferences
            // dispatch in the override above.
            base.Close();
        }
    }
}
