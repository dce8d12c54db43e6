/*
 * Handles the server's reply to a login request and builds that request. On success it saves the
 * returned credentials and stores the player and account ids. It then reports the login at once if
 * ConnectionModel shows an earlier login; otherwise it reports it only after the payment service
 * finishes initializing, because NotifyOnLogin runs from that callback. Next it passes the
 * player's GNIP to the Nanigans and Tune trackers and binds the advisor and rating managers, each
 * at most once per Things container. Every failure code ends in LoginFailCallback;
 * ALREADY_LOGGED_IN also shows an error popup, and codes not listed are logged.
 */
using Core.Nanigans;
using Core.Payment;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.Rating;
using ElroRia.SimpleLogger;
using Elroria.Core.Tracking;
using JetBrains.Annotations;
using UnityEngine;
using DeviceType = Elroria.Core.Tracking.DeviceType;
using TuneMobileAppTracking = ElroRia.Hellraiser.Tracking.TuneMobileAppTracking;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    internal class LoginServerCommand : ProtoNetCommand<Net.Generated.Account.Login.Response>
    {
        [Inject]
        public AccountDataModel AccountModel { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccountDataSignal { get; set; }

        [Inject]
        public INanigansService NanigansService { get; set; }

        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        [Inject]
        public ShopModel ShopModel { get; set; }

        [Inject]
        public VersionsModel VersionsModel { get; set; }

        [Inject]
        public TimeCallbacks TimeCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The VO is built from the server's copy of the account data, including its
                    // defaultAcc and hasUserSetMail flags, so SaveAccountDataSignal stores what
                    // the server confirmed.
                    AccountDataVO tempAccountDataVO = new AccountDataVO(Msg.accountData.mail, Msg.accountData.password,
                        Msg.accountData.name, Msg.accountData.accountHash, Msg.accountData.defaultAcc,
                        Msg.accountData.hasUserSetMail);
                    SaveAccountDataSignal.Dispatch(tempAccountDataVO);

                    AccountModel.PlayerId = Msg.accountData.playerId;
                    // The account id arrives as two 64-bit halves, passed most-significant first;
                    // swapping the two arguments would produce a different UUID.
                    AccountModel.ID = new UUID(Msg.accountData.accountId.mostSigBits, Msg.accountData.accountId.leastSigBits);
                    IPaymentService paymentService = global::Core.Modularity.GetService<IPaymentService>();
                    TrackingModel trackingModel = Things.Get<TrackingModel>();
                    TrackingManager trackingManager = Things.Get<TrackingManager>();

                    // WasLoggedInBefore is set to true only inside NotifyOnLogin. So the first
                    // successful login per ConnectionModel takes the else branch, and later ones
                    // skip funnel tracking and payment setup.
                    if (ConnectionModel.WasLoggedInBefore == true)
                    {
                        NotifyOnLogin();
                    }
                    else
                    {
                        trackingManager.TrackClientFunnel(EClientFunnelStep.PLAYER_LOGGED_IN);
                        trackingManager.StartTrackingConnection();
                        // On this path LoginSuccessCallback is not dispatched here. It fires only
                        // when OnPaymentModuleInitialized runs, so listeners see the login only
                        // after payment init reports back.
                        paymentService.Init(OnPaymentModuleInitialized);
                    }

                    // The GNIP is derived from the PlayerId assigned above, so this line must stay
                    // after that assignment.
                    string currentGnip = trackingModel.GetGNIP(AccountModel.PlayerId);
                    // RegisterAccountServerCommand sets IsNanigansLaunched after tracking its own
                    // launch, so a session that just registered skips a second launch event here.
                    // The login itself is tracked either way.
                    if (!trackingModel.IsNanigansLaunched)
                    {
                        NanigansService.SetUserId(currentGnip);
                        NanigansService.TrackAppLaunch(string.Empty);
                    }
                    NanigansService.TrackUserLogin(currentGnip);

                    TuneMobileAppTracking.Instance.SetUserID(currentGnip);
                    TuneMobileAppTracking.Instance.MeasureSession();

                    // Both initializers check Things.Has first, so running them on every
                    // successful login binds each manager only once.
                    InitializedAdvisor();
                    InitializedRating();
                    break;
                // Every error reaches LoginFailCallback, with the code cast to int.
                case ErrorCodes.PLAYER_NOT_FOUND:
                case ErrorCodes.INVALID_PASSWORD:
                    AccountCallbacks.LoginFailCallback.Dispatch((int) Msg.error);
                    break;
                case ErrorCodes.ALREADY_LOGGED_IN:
                    UiManager.Show(UiElementNames.ERROR_POPUP,
                        new ErrorPopupVO(ErrorCodes.ALREADY_LOGGED_IN, null, null));
                    AccountCallbacks.LoginFailCallback.Dispatch((int) Msg.error);
                    break;
                default:
                    LoggerUtil.LogError(LoggerTags.ACCOUNT,
                        $"The error occurs during login process: {Msg.error}");
                    AccountCallbacks.LoginFailCallback.Dispatch((int) Msg.error);
                    break;
            }
        }

        /// <summary>
        /// Runs when payment init completes. A failure is only logged and is still passed on to
        /// ShopModel and NotifyOnLogin, so a failed payment setup does not stop the login from
        /// being reported.
        /// </summary>
        private void OnPaymentModuleInitialized(bool pSuccess)
        {
            if (!pSuccess)
            {
                LoggerUtil.LogError(LoggerTags.SHOP,
                    "Shop initialization failed. Maybe shop is not working now. Or you are on an unsupported platform");
            }

            ShopModel.OnPaymentModuleInitialized(pSuccess);

            NotifyOnLogin();
        }

        private void NotifyOnLogin()
        {
            AccountCallbacks.LoginSuccessCallback.Dispatch();
            // The flag is set after the dispatch, so listeners of LoginSuccessCallback still read
            // false on the first login.
            ConnectionModel.WasLoggedInBefore = true;
        }

        private void InitializedAdvisor()
        {
            // The Has check makes a later login reuse the bound AdviserModel and AdviserManager
            // instead of binding a second pair.
            if (!Things.Has<AdviserModel>())
            {
                AdviserModel adviserModel = new AdviserModel();
                AdviserManager adviserManager = new AdviserManager(adviserModel, UiManager);

                Things.Bind(adviserModel);
                Things.Bind(adviserManager);
            }
        }

        private void InitializedRating()
        {
            if (!Things.Has<RatingManager>())
            {
                RatingManager ratingManager = new RatingManager(VersionsModel, SendProtoNetMessageSignal);

                Things.Bind(ratingManager);

                // The listener is added inside the guard, so Tick is registered once per bound
                // RatingManager. Adding it on every login would make Tick run several times per
                // second.
                TimeCallbacks.UpdateEverySecondInSessionCallback.AddListener(ratingManager.Tick);
            }
        }

        /// <summary>
        /// Builds the login message. deviceId is the DeviceInfoModel category cast to its enum
        /// integer, so the server receives the DeviceType numbering.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(string mail, string password, long accountHash)
        {
            DeviceType currentDeviceType = Things.Get<DeviceInfoModel>().DeviceCategory;
            Net.Generated.Account.Login.Request request = new Net.Generated.Account.Login.Request
                {
                    mail = mail,
                    password = password,
                    accountHash = accountHash,
                    deviceId = (int) currentDeviceType
                };

            return new SendProtoNetMessageVO(Net.Generated.Commands.Login, request);
        }
    }
}
