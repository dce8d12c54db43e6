/*
 * Drives the whole Facebook login flow for one LoginWithFacebookVO and reports the end result
 * through one of its three callbacks. Execute retains the command, listens for the Facebook auth
 * result and dispatches ConnectToFacebookSignal. On auth success it listens for the server login
 * result and sends a FacebookLogin request with the current account hash. A PLAYER_EXISTS_FACEBOOK
 * answer shows the account restore overlay, and the player's choice there sends an
 * OverrideOldFacebookAccount request and waits for the bind result. Each handler that ends the
 * flow removes its listeners, invokes one VO callback and calls Release.
 */
using System;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AccountRestoreDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using JetBrains.Annotations;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class LoginWithFacebookSignal : Signal<LoginWithFacebookVO> {}
    
    public class LoginWithFacebookVO
    {
        public Action OnSuccess { get; private set; }
        /// <summary>
        /// Only one argument is set per call: the server ErrorCodes on a login or bind failure, or
        /// the int error from the Facebook auth step. The other argument is null.
        /// </summary>
        public Action<ErrorCodes?, int?> OnFailure { get; private set; }
        /// <summary>
        /// Receives the shouldOverride flag of the override request: true when the older account
        /// was taken over, false when the current one was kept.
        /// </summary>
        public Action<bool> OnAccountOverride { get; private set; }
    
        public LoginWithFacebookVO([NotNull] Action pOnSuccess, [NotNull] Action<ErrorCodes?, int?> pOnFailure, [NotNull] Action<bool> pOnAccountOverride)
        {
            OnSuccess = pOnSuccess;
            OnFailure = pOnFailure;
            OnAccountOverride = pOnAccountOverride;
        }
    }

    public class LoginWithFacebookCommand : Command
    {
        #region Inject

        /// <summary>
        /// Injected from the signal payload; it carries the caller's three callbacks.
        /// </summary>
        [Inject] public LoginWithFacebookVO Properties { get; set; }

        [Inject] public ConnectToFacebookSignal ConnectToFacebook { get; set; }

        [Inject] public AccountCallbacks AccountCallbacks { get; set; }

        [Inject] public SendProtoNetMessageSignal SendMessage { get; set; }

        [Inject] public UIManager UIManager { get; set; }

        [Inject] public AccountDataModel AccountDataModel { get; set; }
        
        #endregion

        public override void Execute()
        {
            // Retain keeps the command alive across the asynchronous callbacks. Every path that
            // ends the flow calls Release, and the overlay path keeps the command retained until
            // the bind result arrives.
            Retain();
            AccountCallbacks.FacebookAuthSuccessCallback.AddListener(OnFacebookAuthSuccess);
            AccountCallbacks.FacebookAuthFailCallback.AddListener(OnFacebookAuthFailed);
            
            // The listeners are added before the dispatch so that an answer arriving at once still
            // reaches them.
            ConnectToFacebook.Dispatch();
        }

        private void OnFacebookAuthFailed(int error)
        {
            // Removes both auth listeners so that neither fires again for this instance.
            AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
            AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);
            
            // Auth failures carry no server code, so the int error goes in the second slot.
            Properties.OnFailure(null, error);
            Release();   
        }

        private void OnFacebookAuthSuccess()
        {
            AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
            AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);
            
            // The login result listeners are added before the request is sent, following the same
            // order as in Execute.
            AccountCallbacks.OnFacebookLoginSuccessful.AddListener(OnFacebookLoginSuccess);
            AccountCallbacks.OnFacebookLoginFailCallback.AddListener(OnFacebookLoginFailed);

            SendMessage.Dispatch(FacebookLoginServerCommand.CreateRequest(AccountDataModel.AccountDataVo.AccountHash));
        }

        void OnFacebookLoginFailed(ErrorCodes error)
        {
            AccountCallbacks.OnFacebookLoginSuccessful.RemoveListener(OnFacebookLoginSuccess);
            AccountCallbacks.OnFacebookLoginFailCallback.RemoveListener(OnFacebookLoginFailed);

            // PLAYER_EXISTS_FACEBOOK does not end the flow; every other code is reported as a
            // failure and releases the command.
            switch (error)
            {
                case ErrorCodes.PLAYER_EXISTS_FACEBOOK:
                    // The player's choice in the overlay continues the flow, so there is no
                    // Release here.
                    UIManager.Show(UiElementNames.ACCOUNT_RESTORE_OVERLAY, 
                        new AccountRestoreOverlayVO(
                            "account_bound_facebook" , 
                            OnOverrideAccount, 
                            OnKeepCurrentAccount));
                    break;
                default:
                    Properties.OnFailure(error, null);
                    Release();
                    break;
            }
        }

        private void OnOverrideAccount()
        {
            // OnAccountBindSuccessCallback and OnAccountBindFailCallback are shared with the
            // Google Play commands, which dispatch them too.
            // OverrideOldFacebookAccountServerCommand fires them for this request.
            AccountCallbacks.OnAccountBindSuccessCallback.AddListener(OnOverrideSuccess);
            AccountCallbacks.OnAccountBindFailCallback.AddListener(OnOverrideFailed);
            
            // true asks the server to take over the older account bound to this Facebook token.
            SendMessage.Dispatch(OverrideOldFacebookAccountServerCommand.CreateRequest(true));
        }

        private void OnKeepCurrentAccount()
        {
            AccountCallbacks.OnAccountBindSuccessCallback.AddListener(OnOverrideSuccess);
            AccountCallbacks.OnAccountBindFailCallback.AddListener(OnOverrideFailed);
            
            // false keeps the current account; the bind result is still awaited before Release.
            SendMessage.Dispatch(OverrideOldFacebookAccountServerCommand.CreateRequest(false));
        }

        /// <summary>
        /// didOverride is the shouldOverride value that OverrideOldFacebookAccountServerCommand
        /// reads back from the sent request.
        /// </summary>
        private void OnOverrideSuccess(bool didOverride)
        {
            AccountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnOverrideSuccess);
            AccountCallbacks.OnAccountBindFailCallback.RemoveListener(OnOverrideFailed);
            
            Properties.OnAccountOverride(didOverride);
            Release();
        }

        private void OnOverrideFailed(ErrorCodes error)
        {
            AccountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnOverrideSuccess);
            AccountCallbacks.OnAccountBindFailCallback.RemoveListener(OnOverrideFailed);
            
            // A bind failure carries a server code, so it goes in the first slot and the second
            // stays null.
            Properties.OnFailure(error, null);
            Release();
        }
        
        void OnFacebookLoginSuccess()
        {
            AccountCallbacks.OnFacebookLoginSuccessful.RemoveListener(OnFacebookLoginSuccess);
            AccountCallbacks.OnFacebookLoginFailCallback.RemoveListener(OnFacebookLoginFailed);

            Properties.OnSuccess();
            Release();
        }

        /// <summary>
        /// Release also detaches the auth and login listeners, so any that are still attached are
        /// removed. The bind listeners are removed only in their own handlers.
        /// </summary>
        public override void Release()
        {
            AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
            AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);

            AccountCallbacks.OnFacebookLoginSuccessful.RemoveListener(OnFacebookLoginSuccess);
            AccountCallbacks.OnFacebookLoginFailCallback.RemoveListener(OnFacebookLoginFailed);
            
            base.Release();
        }
        
    }
}
