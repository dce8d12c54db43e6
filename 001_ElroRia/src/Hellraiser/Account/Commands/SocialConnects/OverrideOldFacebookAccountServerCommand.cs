/*
 * Builds the OverrideOldAccountFacebook request and handles its response. CreateRequest sends only
 * the current Facebook access token and the override choice. On OK, Execute recovers the choice
 * from the sent request and marks the account as linked with Facebook. It stores the server's mail
 * as the account email only when the old account was taken over, then saves and dispatches
 * OnAccountBindSuccessCallback with the choice. LoginWithFacebookCommand hands that value to its
 * OnAccountOverride callback. Any other code goes to OnAccountBindFailCallback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using OverrideOldAccountFacebookRequest = ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccountFacebook.Request;
using OverrideOldAccountFacebookResponse = ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccountFacebook.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class OverrideOldFacebookAccountServerSignal : ServerClientSignal { }

    internal class OverrideOldFacebookAccountServerCommand : ProtoNetCommand<OverrideOldAccountFacebookResponse>
    {
        #region Inject

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        
        #endregion

        public override void Execute()
        {
            IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
            if (Msg.error == ErrorCodes.OK)
            {
                // The choice is read back from the request that this response answers, since the
                // response has no such field.
                bool didOverrideOldAccount = ((OverrideOldAccountFacebookRequest) Request).shouldOverride;
                // Both outcomes (override or keep current) leave the account linked with Facebook.
                accountPreferenceModel.SetBoolWithSync(EPreferenceKey.IsLinkedWithFacebook, true);
                if(didOverrideOldAccount)
                {
                    // The server's mail is adopted only when the player switched to the older
                    // account.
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
            var request = new OverrideOldAccountFacebookRequest()
            {
                authToken = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString,
                shouldOverride = shouldOverride,
            };

            return new SendProtoNetMessageVO(NetCommands.OverrideOldAccountFacebook, request, null);
        }
    }
}
