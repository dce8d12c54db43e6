/*
 * Asks for the public data of one alliance and handles the reply. CreateRequest turns the UUID
 * value object into its server form. Execute turns the returned server data into an
 * AllianceBasicDataVO for the success callback, or passes any non-OK error code to the failure
 * callback.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using GetAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceInfo;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetAllianceInfoServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Passes on the public data of any alliance, for its info screen.
    /// </summary>
    internal class GetAllianceInfoServerCommand : ProtoNetCommand<GetAllianceInfo.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    AccountCallbacks.OnGetAllianceInfoSuccessCallback.Dispatch(AllianceBasicDataVO.FromServer(Msg.allianceInfo));
                    break;
                default:
                    AccountCallbacks.OnGetAllianceInfoFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// Offline, FakeGetAllianceInfoServerCommand returns this id as it was sent, with its low
        /// bits in the alliance name and tag.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID pAllianceId)
        {
            GetAllianceInfo.Request request = new GetAllianceInfo.Request
            {
                allianceId = pAllianceId.ToServer()
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.GetAllianceInfo, request);
        }
    }
}
