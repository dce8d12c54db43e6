/*
 * Sends the Google Play server auth code and player id to the game server as an AndroidLogin
 * request and acts on the answer. ConnectToGPServicesCommand calls CreateRequest after a
 * successful sign-in. Execute branches on the response code. OK saves
 * AccountDataModel.SocialConnectID in the preferences and reports a bind without override.
 * PLAYER_EXISTS_GOOGLE shows a generic popup that asks whether to restore the older account bound
 * to Google Play or keep the current one, and the choice sends an OverrideOldAccount request. Any
 * other code goes to GooglePlayAuthFailCallback. When the override request is answered,
 * OverrideOldAccountServerCommand reports the final bind result through the same callbacks.
 */
using System.Collections;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using Core.Localization;
using JetBrains.Annotations;
using UnityEngine;
using AndroidLoginRequest = ElroRia.Hellraiser.Net.Generated.Account.AndroidLogin.Request;
using AndroidLoginResponse = ElroRia.Hellraiser.Net.Generated.Account.AndroidLogin.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;
namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class GooglePlayAuthServerSignal : ServerClientSignal {}

    internal class GooglePlayAuthServerCommand : ProtoNetCommand<AndroidLoginResponse>
    {
        #region Inject

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountModel { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }


        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }
        
        #endregion

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
                    // ConnectToGPServicesCommand put this id on the shared model before it sent
                    // the request.
                    accountPreferenceModel.SetStringWithSync(EPreferenceKey.SocialConnectID, AccountModel.SocialConnectID, true);
                    accountPreferenceModel.Save();

                    // false means the current account was kept. This matches the flag that
                    // OverrideOldAccountServerCommand dispatches when no override took place.
                    AccountCallbacks.OnAccountBindSuccessCallback.Dispatch(false);
                    break;
                case ErrorCodes.PLAYER_EXISTS_GOOGLE:

                    // These are the parameters for the localized description; the {X} placeholder
                    // is filled with the text for account_bound_google_play.
                    var originalGameParameters = new Hashtable
                    {
                        {"{X}", Localize.Text("account_bound_google_play")}
                    };
                    
                    // OnOverrideAccount is passed first and OnKeepCurrentAccount second, in the
                    // same order as the use-old and use-current button labels. These popup
                    // callbacks run later, after Execute has returned.
                    UiManager.Show(UiElementNames.GENERIC_POPUP, 
                        new GenericPopupVO(
                            Localize.Text("old_account_restore_title"), 
                            Localize.Text("old_account_restore_description", originalGameParameters), 
                            OnOverrideAccount, 
                            OnKeepCurrentAccount,
                            Localize.Text("account_bind_use_old"), 
                            Localize.Text("account_bind_use_current")));
                    
                    break;
                default:
                    // The error code is appended to a message, so listeners get a string here,
                    // just as they do on the plugin failure path in ConnectToGPServicesCommand.
                    AccountCallbacks.GooglePlayAuthFailCallback.Dispatch("Reponse on GooglePlayAuthCommand with error: " + Msg.error);
                    break;
            }
        }

        private void OnOverrideAccount()
        {
            // true goes with the use-old choice. On success, OverrideOldAccountServerCommand also
            // stores the mail the server returns as the account email.
            SendServerMessageSignal.Dispatch(OverrideOldAccountServerCommand.CreateRequest(true));
        }
        
        private void OnKeepCurrentAccount()
        {
            // false keeps the current account. Only SocialConnectID is then stored, and the bind
            // is reported with false.
            SendServerMessageSignal.Dispatch(OverrideOldAccountServerCommand.CreateRequest(false));
        }
        
        public static ISendProtoNetMessageVO CreateRequest(string serverToken, string playerID)
        {
            // bundleID is read from the running application; applicationName is a fixed string.
            var request = new AndroidLoginRequest()
            {
                authCode = serverToken,
                playerID = playerID,
                bundleID = Application.bundleIdentifier,
                applicationName = "Infernals"
            };

            return new SendProtoNetMessageVO(NetCommands.AndroidLogin, request, null);
        }
    }
}
