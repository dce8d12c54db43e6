/*
 * Sends a single Ping request straight to the socket, only while connected; otherwise it does
 * nothing. It bypasses ServerConnectionController.Send, so the ping is not recorded in
 * SentMessagesModel, shows no busy blocker and is not resent after reconnection.
 * ServerResponseCommand ignores the Ping command id on the way back.
 */
using Core.Net;
using ElroRia.RockyCore.ProtobufNet.Utils;
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Net.Generated;
using Ping = ElroRia.Hellraiser.Net.Generated.Ping;
using ElroRia.Hellraiser.Net.VOs;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.RockyCore.ProtobufNet.Commands
{
    public class SendPingMessageSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class SendPingMessageCommand : Command
    {
        [Inject]
        public ISocketService SocketService { get; set; }

        public override void Execute()
        {
            if (SocketService.status == NetworkStatus.CONNECTED)
            {
                byte[] payload;
                var ping = new Ping.Request { ping = 1};
                var protoNetMessage = new SendProtoNetMessageVO(NetCommands.Ping, ping, null);
                // The payload is serialized here by hand and wrapped with the command id, instead
                // of calling CreateBinaryCommand.
                payload = ProtoHelper.SerializeProtoObject(protoNetMessage.Proto);
                var cmd = new BinaryServerCommand(protoNetMessage.CmdId, payload);

                SocketService.Send(cmd);
            }
        }
    }
}
