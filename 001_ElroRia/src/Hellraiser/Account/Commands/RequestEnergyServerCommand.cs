/*
 * Handles the server's adventure-mode energy response and builds the matching request.
 */
using Core.Net;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;


namespace ElroRia.Hellraiser.Account.Commands
{
  public class RequestEnergyServerSignal : ServerClientSignal { }

	internal class RequestEnergyServerCommand : ProtoNetCommand<Net.Generated.Energy.AdventureModeEnergy.Response>
	{
    [Inject]
    public EnergyModel EnergyModel { get; set; }
    
    public override void Execute()
    {
      switch (Msg.error)
      {
        case ErrorCodes.OK:
          // Argument order follows EnergyModel.Update. passedSecondsTillNextUnit becomes
          // TimePassed, and CanRefill turns false when it equals refillIntervalSeconds.
          EnergyModel.Update(EEnergyType.AdventureMode, Msg.energyUnits, Msg.refillCap, Msg.passedSecondsTillNextUnit, Msg.refillIntervalSeconds);
          break;
        default:
          // On any error the model keeps its previous values, and the error is written both to the
          // Unity console and to the core log.
          Debug.Log("Error occurs in GetEnergyCommand: " + Msg.error);
          LoggerUtil.LogError(LoggerTags.CoreLog, "Error occurs in GetEnergyCommand: " + Msg.error );
          break;
      }
    }

    public static ISendProtoNetMessageVO CreateRequest()
    {
      // The request carries no fields; only the command id identifies it.
      Request msg = new Request();

      return new SendProtoNetMessageVO(Net.Generated.Commands.AdventureModeEnergy, msg);
    }
	}
}
