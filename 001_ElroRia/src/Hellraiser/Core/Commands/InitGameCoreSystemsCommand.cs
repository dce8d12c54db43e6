/*
 * Fetches the installed core services from Modularity, binds them for injection, and hooks the
 * tracking manager to the time and pause/resume signals. After that setup the command retains
 * itself and asks the platform for the advertising identifier. Its Release override lets the
 * command sequence continue only when both the setup flag and the identifier flag are set. The
 * identifier may arrive asynchronously or through the immediate fallback; either way, the release
 * then tracks device info and the CLIENT_START funnel step before the sequence moves on.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Core.Signals;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling;
using Core.Logging;
using Core.Net;
using Core;
using Core.Nanigans;
using Core.Payment;
using Core.AndroidNative;
using Core.Tracking;
using Core.PushNotifications;
using UnityEngine;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Shop.Helpers;

namespace ElroRia.Hellraiser.Core.Commands
{
    internal class InitGameCoreSystemsCommand : strange.extensions.command.impl.Command
    {
        #region Properties

        [Inject]
        public TimeCallbacks TimeCallbacks { get; set; }

        [Inject]
        public ApplicationPausedSignal ApplicationPausedSignal { get; set; }

        [Inject]
        public ApplicationResumedSignal ApplicationResumedSignal { get; set; }

        [Inject]
        public AccountDataModel AccountData { get; set; }

        /// <summary>
        /// Both flags must be true before the Release override calls base.Release.
        /// </summary>
        private bool coreModulesInitialized;
        private bool adIdReceived;

        #endregion

        #region Initialization

        public override void Execute()
        {
            ProcessNanigansModule();
            ProcessPaymentMethod();
            ProcessTrackingModule();
            ProcessNetworkModule();

            ProcessNotificationsModule();

            // Set before the identifier request, because the fallback path calls ReceivedAdId, and
            // with it Release, synchronously.
            coreModulesInitialized = true;

            // Retain keeps the command sequence waiting until base.Release runs.
            Retain();
            RequestAdvertisingIdentifier();
        }

        #endregion

        #region Private API

        private void ProcessNotificationsModule()
        {
            var notificationService = Modularity.GetService<INotificationService>();
            injectionBinder.Bind<INotificationService>()
                .ToValue(notificationService);
        }

        private void ProcessPaymentMethod()
        {
            var service = Modularity.GetService<IPaymentService>();
            injectionBinder.Bind<IPaymentService>()
                .ToValue(service);
        }

        /// <summary>
        /// Unlike the other service lookups, this one also calls Init on the service after binding
        /// it.
        /// </summary>
        private void ProcessNanigansModule()
        {
            var service = Modularity.GetService<INanigansService>();
            injectionBinder.Bind<INanigansService>()
                .ToValue(service);
            service.Init();
        }

        private void ProcessTrackingModule()
        {
            var trackingManager = Things.Get<TrackingManager>();
            trackingManager.InitListeners();

            // Each tracker service is fetched with the same ETrackerType key it was installed
            // under in InstallGameCoreSystemsCommand.
            var ggsbiTrackingService = Modularity.GetService<ITrackingService>((object)ETrackerType.GGSBI);
            trackingManager.AddTracker(ggsbiTrackingService, ETrackerType.GGSBI);

            var gracTrackingService = Modularity.GetService<ITrackingService>((object)ETrackerType.GRAC);
            trackingManager.AddTracker(gracTrackingService, ETrackerType.GRAC);

            // Tick follows session time, once per second of the Root clock, while UpdateTick runs
            // every frame.
            TimeCallbacks.UpdateEverySecondInSessionCallback.AddListener(trackingManager.Tick);

            TimeCallbacks.UpdateEveryFrameCallback.AddListener(trackingManager.UpdateTick);

            ApplicationPausedSignal.AddListener(trackingManager.TrackApplicationPaused);
            ApplicationResumedSignal.AddListener(trackingManager.TrackApplicationResumed);
        }
        private void RequestAdvertisingIdentifier()
        {
            var fetchAIDSucceded = Application.RequestAdvertisingIdentifierAsync(ReceivedAdId);
            // When the platform cannot start the request, the callback runs at once with the text
            // "null", tracking enabled and no error message.
            if (!fetchAIDSucceded)
            {
                ReceivedAdId("null", false, string.Empty);
            }
        }

        /// <summary>
        /// errormsg is not used; trackingDisabled is stored inverted as the enabled flag.
        /// </summary>
        private void ReceivedAdId(string advertisingid, bool trackingDisabled, string errormsg)
        {
            Things.Get<DeviceInfoModel>().AdvertisingIdentifier = advertisingid;
            Things.Get<DeviceInfoModel>().AdvertisingIdentifierTrackingEnabled = !trackingDisabled;

            adIdReceived = true;
            Release();            
        }

        /// <summary>
        /// If a socket service is already bound for injection, nothing more happens. Otherwise it
        /// is fetched from Modularity and bound, and its failure, loss and message events are
        /// forwarded to the ServerConnectionController, so those handlers are attached only on the
        /// first binding.
        /// </summary>
        private void ProcessNetworkModule()
        {
            try
            {
                var service = injectionBinder.GetInstance<global::Core.Net.ISocketService>();
            }
            catch
            {
                var service = Modularity.GetService<global::Core.Net.ISocketService>();
                injectionBinder.Bind<ISocketService>().ToValue(service);

                var serverConnectionController = injectionBinder.GetInstance<ServerConnectionController>();

                service.OnConnectionFailedHandler += serverConnectionController.OnConnectionFailed;
                service.OnConnectionLostHandler += serverConnectionController.OnConnectionLost;
                service.OnMessageReceivedHandler += serverConnectionController.OnMessageReceived;
            }
        }

        /// <summary>
        /// Calls made while either flag is false do nothing, so the command stays retained; when
        /// both are set, device info and the start funnel step are tracked just before the sequence
        /// continues.
        /// </summary>
        public override void Release()
        {
            if (coreModulesInitialized && adIdReceived)
            {
                Things.Get<TrackingManager>().TrackDeviceInfo(AccountData.AccountDataVo.AccountHash);
                Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.CLIENT_START);
                base.Release();
            }
        }

        #endregion
    }
}
