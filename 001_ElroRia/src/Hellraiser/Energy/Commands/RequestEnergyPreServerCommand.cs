/*
 * Declares the signal that EnergyModel dispatches when the adventure-mode refill timer runs out.
 * Also declares a command that sends the energy request built by
 * RequestEnergyServerCommand.CreateRequest.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

using Core.Net;
using ElroRia.RockyCore.ProtobufNet;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.SimpleLogger;

using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Energy.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;

namespace ElroRia.Hellraiser.Energy.Commands
{
  public class RequestEnergyPreServerSignal : Signal { }

  public class RequestEnergyPreServerCommand : Command
  {
    [Inject]
    public ISocketService SocketService { get; set; }
    [Inject]
    public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

    public override void Execute()
    {
      // When the socket is not connected nothing is sent or queued. EnergyModel's tick dispatches
      // the signal again on its next tick while time remaining stays at or below zero.
      if (SocketService.status == NetworkStatus.CONNECTED)
      {
        SendServerMessageSignal.Dispatch(RequestEnergyServerCommand.CreateRequest());
      }
    }
  }
}
