/*
 * Handles the sell response: on success every id from the request is removed from the inventory
 * model before a success callback with no arguments. Any error is passed on to the fail callback.
 * CreateRequest copies the ids into the message.
 */
using System.Collections.Generic;
using Core.Net;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Account.Models;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  public class SellEquipmentServerSignal : ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal { }

  internal class SellEquipmentServerCommand : ProtoNetCommand<Net.Generated.Equipment.SellEquipmentItem.Response>
  {
    [Inject]
    public EquipmentInventoryModel EquipmentModel { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void Execute()
    {
      switch (Msg.error)
      {
        case ErrorCodes.OK:
          // The ids come from the request, since Msg is only read here for its error code.
          List<int> equipIDs = (Request as Net.Generated.Equipment.SellEquipmentItem.Request).equipmentItemId;
          for (int i = 0; i < equipIDs.Count; i++)
            EquipmentModel.RemoveItem(equipIDs[i]);

          // Dispatched only after all removals.
          CharacterManagementCallbacks.SellEquipmentSuccessCallback.Dispatch();
          break;
        default:
          CharacterManagementCallbacks.SellEquipmentFailCallback.Dispatch((int)Msg.error);
          break;
      }
    }

    public static ISendProtoNetMessageVO CreateRequest(int[] itemIds)
    {
      var msg = new Net.Generated.Equipment.SellEquipmentItem.Request();
      // Ids are copied as given, duplicates included, and on success RemoveItem is called once per
      // entry.
      msg.equipmentItemId.AddRange(itemIds);
      return new SendProtoNetMessageVO(Net.Generated.Commands.SellEquipmentItem, msg);
    }
  }
}
