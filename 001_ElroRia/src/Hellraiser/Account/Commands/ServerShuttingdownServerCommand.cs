/*
 * Handles a server shutdown notification. On OK it copies the in-progress flag and the seconds
 * left into ConnectionModel and shows the maintenance overlay if it is not already visible.
 * Repeated notifications thus refresh the stored values without showing the overlay again. Any
 * other code is dropped without logging. CreateRequest builds an empty message for this command
 * id.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Net.VOs;
using JetBrains.Annotations;
using Request = ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification.Request;
using Response = ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification.Response;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class ServerShuttingdownServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class ServerShuttingdownServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    ConnectionModel.IsShutdownInProgress = Msg.shutdownInProgress;
                    ConnectionModel.TimeLeftTillShutdownInSeconds = Msg.timeLeftS;

                    // The visibility check keeps the overlay from being shown again each time a
                    // new notification arrives while it is open.
                    if (!UiManager.IsVisible(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY))
                    {
                        UiManager.Show(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY);
                    }
                    break;
                default:
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(VersionsModel versionsModel, PlatformId platformId)
        {
            Request request = new Request();
            return new SendProtoNetMessageVO(Net.Generated.Commands.ServerShuttingDown, request);
        }
    }
}
