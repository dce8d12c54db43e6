/*
 * Takes the item ids carried by the sell signal and sends one sell request for all of them. When
 * no array is given, it reports a failure through the sell fail callback without contacting the
 * server.
 */
using Core.Net;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  public class SellEquipmentPreServerSignal : Signal<int[]> { }

  public class SellEquipmentPreServerCommand : Command
  {
    [Inject]
    public int[] itemIds { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    [Inject]
    public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

    public override void Execute()
    {
      // An empty array is not null and is still sent.
      if (itemIds == null)
      {
        // This local code goes through the same fail callback as server error codes.
        CharacterManagementCallbacks.SellEquipmentFailCallback.Dispatch(-16);
        return;
      }
      SendProtoNetMessageSignal.Dispatch(SellEquipmentServerCommand.CreateRequest(itemIds));
    }
  }
}
