/*
 * Strange command that takes the injected RedeemGachaTicketVO and sends a redeem request, built by
 * RedeemGachaTicketServerCommand.CreateRequest, through the server-message signal.
 */
using ElroRia.Hellraiser.Gacha.Net;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.Gacha.Commands {
    public class RequestRedeemGatchaPreServerTicket : Command {
        [Inject]
        public RedeemGachaTicketVO RedeemGachaTicketVO { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessage { get; set; }

        public override void Execute() {
            SendServerMessage.Dispatch(RedeemGachaTicketServerCommand.CreateRequest(RedeemGachaTicketVO.ItemID, RedeemGachaTicketVO.ExpectedHc1Compensation));
        }

    }
}
