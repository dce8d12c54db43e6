/*
 * Handles the identify-equipment response and builds its request. On success, each ability the
 * server returns is matched by id against the abilities of the inventory item named in the
 * original request. The matching ability takes the returned level, unlocked and visible flags, and
 * then success is dispatched with that item id. Any error code is passed to the fail callback
 * instead.
 */
using Core.Net;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  public class IdentifyEquipmentServerSignal : ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal { }

  internal class IdentifyEquipmentServerCommand : ProtoNetCommand<Net.Generated.Equipment.IdentifyEquipmentItem.Response>
  {
    [Inject]
    public EquipmentInventoryModel equipModel { get; set; }
    
    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void Execute()
    {
      switch (Msg.error)
      {
        case ErrorCodes.OK:
          // The item id is read from the request this response answers, not from Msg.
          int equipID = (Request as Net.Generated.Equipment.IdentifyEquipmentItem.Request).equipmentItemId;

          EquipmentItemVO item = equipModel.GetItem((Request as Net.Generated.Equipment.IdentifyEquipmentItem.Request).equipmentItemId);

          // Every returned ability is compared against every ability of the item. Returned
          // abilities whose id the item does not have are ignored.
          for (int upgradeCounter = 0; upgradeCounter < Msg.abilities.Count; upgradeCounter++)
          {
            EquipmentAbility ability = Msg.abilities[upgradeCounter];
            for (int i = 0; i < item.GetItem.abilities.Count; ++i)
            {
              var ab = item.GetItem.abilities[i];
              if (ab.id == ability.id)
              {
                Debug.Log("Upgrade ability current level: " + ab.currentlevel + " -> " + ability.currentlevel
                  + " is unlocked " + ab.isUnlocked + " -> " + ability.isUnlocked);
                ab.currentlevel = ability.currentlevel; 
                ab.isUnlocked = ability.isUnlocked;
                ab.isVisible = ability.isVisible;
              }
            }
          }

          // Dispatched after the model is updated, so listeners already see the new ability
          // values.
          CharacterManagementCallbacks.IdentifyEquipmentSuccessCallback.Dispatch(new IdentifyEquipItemVO(equipID));
          break;
        default:
          // The error enum is passed on as its integer value.
          CharacterManagementCallbacks.IdentifyEquipmentFailCallback.Dispatch((int)Msg.error);
          break;
      }
    }

    public static ISendProtoNetMessageVO CreateRequest(int itemId, Currency expectedHC1Compensation)
    {
      var msg = new Net.Generated.Equipment.IdentifyEquipmentItem.Request
      {
        equipmentItemId = itemId,
        expectedHc1Compensation = (int)expectedHC1Compensation.Amount
      };

      return new SendProtoNetMessageVO(Net.Generated.Commands.IdentifyEquipmentItem, msg);
    }
  }
}
