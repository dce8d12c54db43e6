/*
 * Builds the FacebookLogin request and handles the server's answer to it. CreateRequest packs the
 * current Facebook access token, the device category as an int and the given account hash.
 * LoginWithFacebookCommand sends this request and listens on AccountCallbacks for the outcome.
 * Execute treats only ErrorCodes.OK as success: it marks the account as linked with Facebook,
 * saves the preferences and fires OnFacebookLoginSuccessful. Every other code goes to
 * OnFacebookLoginFailCallback together with that code.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Elroria.Core.Tracking;
using FacebookLoginRequest = ElroRia.Hellraiser.Net.Generated.Account.FacebookLogin.Request;
using FacebookLoginResponse = ElroRia.Hellraiser.Net.Generated.Account.FacebookLogin.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class FacebookLoginServerSignal : ServerClientSignal { }

    internal class FacebookLoginServerCommand : ProtoNetCommand<FacebookLoginResponse>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
                    // The flag is set with sync and saved before the success callback fires, so
                    // listeners already see the account as linked.
                    accountPreferenceModel.SetBoolWithSync(EPreferenceKey.IsLinkedWithFacebook, true);
                    accountPreferenceModel.Save();

                    AccountCallbacks.OnFacebookLoginSuccessful.Dispatch();
                    break;
                default:
                    // PLAYER_EXISTS_FACEBOOK also arrives here. LoginWithFacebookCommand turns
                    // that code into the account restore overlay instead of a failure.
                    AccountCallbacks.OnFacebookLoginFailCallback.Dispatch(Msg.error);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(long accountHash)
        {
            // The DeviceCategory enum is sent as its integer value in deviceId.
            DeviceType type = Things.Get<DeviceInfoModel>().DeviceCategory;

            // The token comes from the static current access token, so the Facebook sign-in must
            // be finished before this is called. LoginWithFacebookCommand calls it only after
            // FacebookAuthSuccessCallback.
            var request = new FacebookLoginRequest
            {
                authToken = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString,
                deviceId = (int)type,
                accountHash = accountHash
            };

            return new SendProtoNetMessageVO(NetCommands.FacebookLogin, request, null);
        }
    }
}
