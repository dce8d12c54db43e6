/*
 * Declares the signal for requesting the cash hash and the command that handles its response.
 * Execute dispatches the hash on the success callback when the error code is 0, and the error code
 * on the error callback otherwise. CreateRequest wraps an empty request message for the
 * GameCoreGetCashHash command.
 */
using Com.Quabeto.Core.Protocol.Player;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;


namespace ElroRia.Hellraiser.Shop.Net.Commands
{
    public class GameCoreGetCashHashSignal : ServerClientSignal
    {

    }

    class GameCoreGetCashHashCommand : SilentOrbCommand<GetCashHashResponseMsg>
    {
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        public override void Execute()
        {
            if (Msg.ErrorCode == 0)
            {
                GeneralCallbacks.OnGetCashHashSuccessCallback.Dispatch(Msg.CashHash);
            }
            else
            {
                GeneralCallbacks.OnGetCashHashErrorCallback.Dispatch(Msg.ErrorCode);
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            GetCashHashRequestMsg protoMsg = new GetCashHashRequestMsg();
            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GameCoreGetCashHash, null, protoMsg);
        }
    }
}
