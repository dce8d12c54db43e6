/*
 * Starts a server connection. The signal's ConnectionVO is stored in the injected connection
 * model, and the socket service then connects using that model's protocol, host and port.
 */
namespace ElroRia.RockyCore.MessageHandling.Commands
{
    using ElroRia.RockyCore.MessageHandling.VOs;
    using ElroRia.Hellraiser.Common;
    using ElroRia.RockyCore.MessageHandling.Models;

    using strange.extensions.signal.impl;

    using Core.Net;

    public class ConnectToServerSignal : Signal<ConnectionVO>
    {
    }

    class ConnectToServerCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public ConnectionVO ConnectionVO { get; set; }

        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        [Inject]
        public ISocketService SocketService { get; set; }

        public override void Execute()
        {
            ConnectionModel.Set(this.ConnectionVO);

            // Reading back from the model rather than the VO means the connection uses whatever
            // values the model's Set produced.
            SocketService.Connect(ConnectionModel.Protocol.ToString(), ConnectionModel.Host, ConnectionModel.Port);
        }
    }
}
