/*
 * Builds the FacebookRegister request and handles its response. CreateRequest sends the current
 * Facebook access token together with the given mail, password, device category and account hash.
 * On ErrorCodes.OK, Execute sets the Facebook-linked preference with sync, saves it and then fires
 * OnFacebookRegisterSuccessful. Any other code is passed to OnFacebookRegisterFailed unchanged.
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
using FacebookRegisterRequest = ElroRia.Hellraiser.Net.Generated.Account.FacebookRegister.Request;
using FacebookRegisterResponse = ElroRia.Hellraiser.Net.Generated.Account.FacebookRegister.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class FacebookRegisterServerSignal : ServerClientSignal { }

    internal class FacebookRegisterServerCommand : ProtoNetCommand<FacebookRegisterResponse>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
                    // Saving before the callback fires means listeners run with the linked flag
                    // already stored.
                    accountPreferenceModel.SetBoolWithSync(EPreferenceKey.IsLinkedWithFacebook, true);
                    accountPreferenceModel.Save();

                    AccountCallbacks.OnFacebookRegisterSuccessful.Dispatch();
                    break;
                default:
                    // Nothing is written to the preferences on failure; only the code is passed
                    // on.
                    AccountCallbacks.OnFacebookRegisterFailed.Dispatch(Msg.error);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(string mail, string password, long accountHash)
        {
            // The DeviceCategory enum is sent as its integer value in deviceId.
            DeviceType type = Things.Get<DeviceInfoModel>().DeviceCategory;

            // The token is read from the static current Facebook access token, so the Facebook
            // sign-in has to be done before this request is built. The mail and password are sent
            // as given, with no checks here.
            var request = new FacebookRegisterRequest
            {
                authToken = Facebook.Unity.AccessToken.CurrentAccessToken.TokenString,
                mail = mail,
                password = password,
                deviceId = (int)type,
                accountHash = accountHash
            };

            return new SendProtoNetMessageVO(NetCommands.FacebookRegister, request, null);
        }
    }
}
