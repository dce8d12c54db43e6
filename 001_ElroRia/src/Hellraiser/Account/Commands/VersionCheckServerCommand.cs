/*
 * Handles the server's reply to the version-check handshake. On success it compares the stored
 * asset version and asset server URL with the reply. When either is missing or differs, it stores
 * the server's values, and it then fires one outcome callback. Maintenance mode wins over the
 * version comparison. A client version that is too low or too high gets its own callback, and any
 * other error code is only logged. The static CreateRequest builds the outgoing request from the
 * client version and platform.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Net.Generated.Handshake.VersionCheck;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands
{
    class VersionCheckServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        [Inject]
        public VersionsModel VersionsModel { get; set; }

        [Inject]
        public FileDataModel FileModel { get; set; }

        [Inject]
        public ServerConnectionCallbacks ServerConnectionCallbacks { get; set; }

        public override void Execute()
        {
            // Error codes that match none of the cases leave the switch and reach the logging at
            // the end of the method.
            switch (Msg.error)
            {
                case Net.Generated.ErrorCodes.OK:
                    
                    // Both values are read before SetVersions can overwrite them, so the
                    // comparison below uses what was stored before this reply.
                    string currentAssetVersion = VersionsModel.AssetsVersion;
                    string currentLocalPath = FileModel.BaseAssetPath;

                    // This check comes before anything is written, so a maintenance reply leaves
                    // the stored versions and asset path unchanged.
                    if (Msg.maintenenceMode)
                    {
                        ConnectionModel.IsUnderMaintenance = true;
                        ServerConnectionCallbacks.OnVersionCheckMaintainenceModeActive.Invoke();
                        return;
                    }
                    
                    // If either stored value is empty, the reply counts as a first check. Both
                    // values are stored and the first-success callback fires instead of the
                    // mismatch one.
                    if (string.IsNullOrEmpty(currentAssetVersion) || string.IsNullOrEmpty(currentLocalPath))
                    {
                        SetVersions();
                        ServerConnectionCallbacks.OnVersionCheckFirstSuccess.Invoke();
                    }
                    else if (currentAssetVersion != Msg.assetVersion || currentLocalPath != Msg.assetFileServerUrl)
                    {
                        // The versions are stored before the callback fires, so any listener that
                        // reads VersionsModel or FileModel sees the reply's values.
                        SetVersions();
                        ServerConnectionCallbacks.OnVersionCheckMissmatch.Invoke();
                    }
                    else
                    {
                        // Both values match the reply, so nothing is written.
                        ServerConnectionCallbacks.OnVersionCheckSuccess.Invoke();
                    }
                    return;
                
                case Net.Generated.ErrorCodes.CLIENT_VERSION_TOO_LOW:
                    ServerConnectionCallbacks.OnVersionCheckTooLow.Invoke(Msg.error);
                    return;
                
                case Net.Generated.ErrorCodes.CLIENT_VERSION_TOO_HIGH:
                    // This callback receives the approval zone name and server from the reply
                    // rather than the error code.
                    ServerConnectionCallbacks.OnVersionCheckTooHigh.Invoke(Msg.approvalZoneName, Msg.approvalServer);
                    return;
            }
            
            // The text is the enum name followed by its numeric value in parentheses.
            string errorText = Msg.error + "("+(int)Msg.error+") Unexpected error during the version check";
            LoggerUtil.LogError(SimpleLogger.LoggerTags.SERVER_MSG, (int)Msg.error, errorText);
        }
        
        private void SetVersions()
        {
            // Copies every server version field, the asset version, the asset URL and the tracking
            // identifiers. The tracking model comes from the Things container rather than being
            // injected.
            VersionsModel.SetServerVersion(Msg.serverVersion, Msg.serverCoreVersion, Msg.serverBalancingVersion, Msg.serverBalancingDate, Msg.sharedBalancingVersion, Msg.sharedBalancingDate);
            VersionsModel.AssetsVersion = Msg.assetVersion;
            FileModel.BaseAssetPath = Msg.assetFileServerUrl;
            TrackingModel trackingData = Things.Get<TrackingModel>();
            trackingData.SetServerData(Msg.instanceId, Msg.networkId, Msg.zoneId, Msg.trackingEnvironment);
        }
        

        public static ISendProtoNetMessageVO CreateRequest(VersionsModel versionsModel, Net.Generated.PlatformId platformId)
        {
            Request request = new Request
                   {
                       clientVersion = versionsModel.CurrentClientVersion,
                       platformId = platformId,
                   };
            // The request is wrapped for the VersionCheck command, with null as the third
            // argument.
            return new Net.VOs.SendProtoNetMessageVO(Net.Generated.Commands.VersionCheck, request, null);
        }
    }
}
