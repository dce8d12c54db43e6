/*
 * Installs the core modules in Modularity: logging bridge, internet reachability, two tracking
 * modules keyed by tracker type, network, Nanigans, Android native API, payment and notifications.
 * The command retains itself and is released by the ready callback that Modularity calls. This
 * lets InitGameCoreSystemsCommand, later in the same sequence, fetch their services.
 */
using Core;
using Core.Nanigans;
using Core.Net;
using Core.Payment;
using Core.PushNotifications;
using Core.AndroidNative;
using Core.Tracking;
using Core.Logging;
using ElroRia.Hellraiser.Shop.Helpers;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.Helpers.Utils;

namespace ElroRia.Hellraiser.Core.Commands
{
    internal class InstallGameCoreSystemsCommand : strange.extensions.command.impl.Command
    {
        public override void Execute()
        {
            Retain();

            LoggingModuleInstaller.Instance.AddAppender(new CoreInfernalsLoggerBridge()).Install();
            ConnectionSettings.Reachability = new UnityInternetReachabilityProvider();
            // The same module type is installed twice, told apart by the ETrackerType key that is
            // used again when the service is fetched.
            Modularity.InstallModule<CoreTrackingModule>(ETrackerType.GGSBI);
            Modularity.InstallModule<CoreTrackingModule>(ETrackerType.GRAC);
            Modularity.InstallModule<CoreNetworkModule>();
            Modularity.InstallModule<CoreNanigansModule>();
            Modularity.InstallModule<CoreAndroidNativeAPIModule>();
            var paymentModule = Modularity.InstallModule<CorePaymentModule>();
            var networkSettings = new NetworkSettings();
            networkSettings.SetOTL(40);
            networkSettings.SetFTA(39);
            networkSettings.SetVPP(41);
            networkSettings.SetPPL(42);
            networkSettings.SetPPLParserType<InfernalsPaymentPackageListParser>();
            // The payment module gets its network settings and package-list parser before the
            // notifications module is installed.
            paymentModule.SetNetworkSettings(networkSettings);
            Modularity.InstallModule<CoreNotificationsModule>();

            Modularity.AddOnReadyCallback(OnModulesReady);
        }

        private void OnModulesReady()
        {
            Release();
        }
    }
}
