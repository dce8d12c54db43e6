/*
 * Builds the OverrideOldAccount request for the Google Play path and handles its response.
 * CreateRequest reads the local player id straight from the plugin and sends it with the override
 * choice, the bundle id and the platform id from TrackingModel. On OK, Execute reads the choice
 * back from the sent request and stores the shared SocialConnectID. When the old account was taken
 * over, it also stores the mail the server returned. It then saves the preferences and dispatches
 * OnAccountBindSuccessCallback with the choice. Any other code goes to OnAccountBindFailCallback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Prime31;
using UnityEngine;
using OverrideOldAccountRequest = ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccount.Request;
using OverrideOldAccountResponse = ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccount.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class OverrideOldAccountServerSignal : ServerClientSignal { }

    internal class OverrideOldAccountServerCommand : ProtoNetCommand<OverrideOldAccountResponse>
    {
        #region Inject

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        
        #endregion

        public override void Execute()
        {
            IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
            if (Msg.error == ErrorCodes.OK)
            {
                // The response does not carry the choice, so it is taken from the request this
                // response answers. The cast holds because CreateRequest builds an
                // OverrideOldAccountRequest.
                bool didOverrideOldAccount = ((OverrideOldAccountRequest) Request).shouldOverride;
                // This is the id that ConnectToGPServicesCommand set on the shared model after
                // sign-in.
                accountPreferenceModel.SetStringWithSync(EPreferenceKey.SocialConnectID, AccountDataModel.SocialConnectID, true);
                if(didOverrideOldAccount)
                {
                    // The mail of the old account becomes the stored account email only when the
                    // player switched to that account.
                    accountPreferenceModel.SetStringWithSync(EPreferenceKey.AccountEmail, Msg.mail, true);
                }
                accountPreferenceModel.Save();
            
                AccountCallbacks.OnAccountBindSuccessCallback.Dispatch(didOverrideOldAccount);
            }
            else
            {
                AccountCallbacks.OnAccountBindFailCallback.Dispatch(Msg.error);
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(bool shouldOverride)
        {
            var request = new OverrideOldAccountRequest()
            {
                playerID = PlayGameServices.getLocalPlayerInfo().playerId,
                shouldOverride = shouldOverride,
                bundleID = Application.bundleIdentifier,
                platformId = Things.Get<TrackingModel>().PlatformID_GameServer
            };

            return new SendProtoNetMessageVO(NetCommands.OverrideOldAccount, request, null);
        }
    }
}
