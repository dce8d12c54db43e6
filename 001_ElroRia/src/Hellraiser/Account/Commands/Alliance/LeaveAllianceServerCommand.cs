/*
 * Sends a leave request and, on OK, resets the account's alliance model. Any other error code
 * reaches the failure callback and leaves the model as it was.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using LeaveAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.LeaveAlliance;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class LeaveAllianceServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// On Ok the player's alliance data is cleared before the success callback.
    /// </summary>
    internal class LeaveAllianceServerCommand : ProtoNetCommand<LeaveAlliance.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The reset runs before the success dispatch, so success handlers already see
                    // the player as having no alliance data.
                    AccountDataModel.AllianceModel.Reset();
                    AccountCallbacks.OnLeaveAllianceSuccessCallback.Dispatch();
                    break;
                default:
                    AccountCallbacks.OnLeaveAllianceFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            // The leave request is sent with no fields set, because the server identifies the
            // player from the connection's account.
            return new SendProtoNetMessageVO(Net.Generated.Commands.LeaveAlliance, new LeaveAlliance.Request());
        }
    }
}
