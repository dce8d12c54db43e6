/*
 * Starts the login flow. Stored account data is loaded first. If it is not valid, a guest account
 * is registered with generated default credentials; otherwise the stored mail, password and
 * account hash are used to log in. Every server call adds its result listeners just before
 * sending, and either outcome removes both of them, so a retry does not stack handlers. A
 * registration that fails because the record already exists or has expired falls back to logging
 * in with the same default credentials. Other failures show an error popup that can retry the
 * registration.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.command.impl;
using System;
using ElroRia.Hellraiser.Account.Helpers;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands {

    public class LoginPreServerSignal : Signal { }

    public class LoginPreServerCommand : Command {
        #region Injections

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public LoadAccountDataSignal LoadAccountDataSignal { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public LoadAccountPreferencesSignal LoadAccountPreferencesSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        #endregion

        /// <summary>
        /// These instance initializers use the static fields below. All static initializers run
        /// before any instance is created, so the values are already set here even though they
        /// appear later in the file.
        /// </summary>
        private readonly string defaultName = "NewGuest_" + todayNow;
        private readonly string defaultEmail = "NewGuest_" + todayNow + "0@elroria.example";
        private readonly string defaultPassword = "NewPass_" + guestSecret;

        /// <summary>
        /// Built once when the class is first used, so every instance in the process shares the
        /// same default name and email. The format is the year, month, day, hours, minutes and
        /// seconds separated by dots, then up to six fractional-second digits, with trailing zeros
        /// dropped by F.
        /// </summary>
        private static string todayNow = DateTime.UtcNow.ToString("yyyy.MM.dd.HH.mm.ss.FFFFFF");

        private static readonly string guestSecret = AccountDataGenerator.CreateGuestSecret();

        public override void Execute() {

            // Must run before the validity check, which reads the data this signal loads.
            LoadAccountDataSignal.Dispatch();

            if (!AccountDataModel.AccountDataVo.IsValid) {
                RegisterUser();
            } else {
                LoginUser(AccountDataModel.AccountDataVo.Mail,
                            AccountDataModel.AccountDataVo.Password,
                            AccountDataModel.AccountDataVo.AccountHash);
            }
        }

        private void RegisterUser() {
            AccountCallbacks.RegisterAccountFailCallback.AddListener(OnRegisterAccountFail);
            AccountCallbacks.RegisterAccountSuccessCallback.AddListener(OnRegisterAccountSuccess);

            // The register step is tracked in the client funnel before the request is sent.
            Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.REGISTER_DEFAULT_ACCOUNT);

            // The account hash comes from the loaded data even when registering. The last argument
            // is passed as false.
            SendServerMessageSignal.Dispatch(RegisterAccountServerCommand.CreateRequest(defaultName,
                                                                            defaultEmail,
                                                                            defaultPassword,
                                                                            AccountDataModel.AccountDataVo.AccountHash,
                                                                            false));
        }

        void OnRegisterAccountFail(int pError) {
            RemoveRegisterListeners();

            var errorCode = (ErrorCodes)pError;

            switch (errorCode) {
                // For these two codes the guest account is taken to exist already, so the flow
                // logs in with the same defaults and shows no popup.
                case ErrorCodes.RECORD_ALREADY_EXISTS:
                case ErrorCodes.RECORD_FOUND_BUT_EXPIRED:
                    LoginUser(defaultEmail, defaultPassword, AccountDataModel.AccountDataVo.AccountHash);
                    return;
            }

            // Any other code shows the error popup with RegisterUser as its retry action, which
            // adds fresh listeners because the old ones were just removed.
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, RegisterUser));
        }

        public void OnRegisterAccountSuccess() {
            Things.Get<TrackingManager>().TrackLoginTime();
            RemoveRegisterListeners();
        }

        void RemoveRegisterListeners() {
            AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegisterAccountFail);
            AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegisterAccountSuccess);
        }

        private void LoginUser(string pEmail, string pPassword, long pAccountHash) {
            // Preferences are loaded before the request is sent, so OnLoginError can read
            // IsLiveAccount.
            LoadAccountPreferencesSignal.Dispatch();

            AccountCallbacks.LoginFailCallback.AddListener(OnLoginError);
            AccountCallbacks.LoginSuccessCallback.AddListener(OnLoggedIn);
            SendServerMessageSignal.Dispatch(LoginServerCommand.CreateRequest(pEmail, pPassword, pAccountHash));
            Things.Get<TrackingModel>();
        }

        void OnLoginError(int pError) {
            RemoveLoginListeners();
            var accountPrefs = Things.Get<IAccountPreferenceModel>();
            // For a live account the popup has no retry action. Otherwise its retry registers a
            // new guest account rather than repeating the login.
            if (accountPrefs.GetBool(EPreferenceKey.IsLiveAccount)) {
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
            } else {
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, RegisterUser));
            }
        }

        private void OnLoggedIn() {
            Things.Get<TrackingManager>().TrackLoginTime();
            RemoveLoginListeners();
        }

        void RemoveLoginListeners() {
            AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginError);
            AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
        }
    }
}
