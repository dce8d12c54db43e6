/*
 * Signal that carries one outgoing request, and the command that hands it to
 * ServerConnectionController.Send. Send's boolean result is discarded, so whoever raised the
 * signal is not told whether the request went out or was held.
 */
using ElroRia.RockyCore.MessageHandling;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Account.Commands;

namespace ElroRia.RockyCore.ProtobufNet.Commands
{
    public class SendProtoNetMessageSignal : Signal<ISendProtoNetMessageVO> {}

    internal class SendProtoNetMessageCommand : Command
	{
        [Inject]
        public ISendProtoNetMessageVO ProtoNetMessageVo { get; set; }

        [Inject]
        public ServerConnectionController ServerConnectionController { get; set; }

        public override void Execute()
        {
            ServerConnectionController.Send(ProtoNetMessageVo);
		}
	}
}
