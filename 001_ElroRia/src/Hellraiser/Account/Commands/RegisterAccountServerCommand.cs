/*
 * Handles the server's reply to account registration and builds the registration request. On OK it
 * sets the IsLiveAccount preference to true. It tracks an app launch with Nanigans under the
 * player's GNIP and sets IsNanigansLaunched, which LoginServerCommand checks before tracking a
 * launch of its own. It then stores the player id, saves the returned credentials as the default
 * account and dispatches the success callback. Other codes dispatch the fail callback with the
 * error as an int.
 */
using Core.Nanigans;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using Elroria.Core.Tracking;
using JetBrains.Annotations;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;
using Response = ElroRia.Hellraiser.Net.Generated.Account.Register.Response;
using Request = ElroRia.Hellraiser.Net.Generated.Account.Register.Request;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class RegisterAccountServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class RegisterAccountServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public SaveAccountDataSignal SaveAccountDataSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public INanigansService NanigansService { get; set; }

        [Inject]
        public AccountDataModel AccountModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    IAccountPreferenceModel preferenceManager = Things.Get<IAccountPreferenceModel>();
                    bool isRegisteredInGniP = preferenceManager.GetBool(EPreferenceKey.IsLiveAccount);

                    // The preference is written only when it is still false, so a registration on
                    // an account already marked live leaves the stored value alone.
                    if (isRegisteredInGniP == false)
                    {
                        preferenceManager.SetBool(EPreferenceKey.IsLiveAccount, true);
                    }

                    TrackingModel trackingModel = Things.Get<TrackingModel>();
                    string gnip = trackingModel.GetGNIP(Msg.playerId);
                    NanigansService.SetUserId(gnip);
                    NanigansService.TrackAppLaunch(string.Empty);
                    // Setting the flag here makes the later login skip SetUserId and
                    // TrackAppLaunch and track only the user login.
                    trackingModel.IsNanigansLaunched = true;

                    // The fifth argument is fixed to true, so a freshly registered account is
                    // saved as the default account whatever the server sends.
                    AccountDataVO accountDataVo =
                        new AccountDataVO(Msg.mail, Msg.password, Msg.name, Msg.accountHash, true, Msg.hasUserSetMail);

                    // PlayerId is assigned before the save and success dispatches, so their
                    // listeners already see the new player's id.
                    AccountModel.PlayerId = Msg.playerId;
                    SaveAccountDataSignal.Dispatch(accountDataVo);
                    AccountCallbacks.RegisterAccountSuccessCallback.Dispatch();

                    break;
                default:
                    AccountCallbacks.RegisterAccountFailCallback.Dispatch((int) Msg.error);
                    break;
            }
        }

        /// <summary>
        /// Builds the registration message. deviceId is the device category cast to its enum
        /// integer, and partnerId is taken from TrackingModel.WebsiteID when the request is built.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(string username, string email, string password,
            long accountHash, bool hasUserSetMail)
        {
            DeviceType currentDeviceType = Things.Get<DeviceInfoModel>().DeviceCategory;
            TrackingModel trackingModel = Things.Get<TrackingModel>();

            Request request = new Request
            {
                mail = email,
                name = username,
                password = password,
                accountHash = accountHash,
                deviceId = (int) currentDeviceType,
                hasUserSetMail = hasUserSetMail,
                partnerId = trackingModel.WebsiteID
            };

            return new SendProtoNetMessageVO(Net.Generated.Commands.Register, request);
        }
    }
}
