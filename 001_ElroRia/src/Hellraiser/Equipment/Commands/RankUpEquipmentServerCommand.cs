/*
 * Handles the rank-up response and builds its request. On success it removes each sacrificed item
 * from the inventory model and copies returned ability values onto the ranked item's matching
 * abilities by id. It also totals the alliance points among the obtained products and dispatches a
 * RankUpEquipItemVO. Any error is passed to the fail callback as an integer code.
 */
using System.Collections.Generic;
using Core.Net;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Inventory;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using ElroRia.Hellraiser.Account.Models;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  public class RankUpEquipmentServerSignal : ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal { }
	
	internal class RankUpEquipmentServerCommand : ProtoNetCommand<Net.Generated.Equipment.RankUpEquipmentItem.Response>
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
          // Item id and sacrifice list both come from the request this response answers.
          int equipID = (Request as Net.Generated.Equipment.RankUpEquipmentItem.Request).equipmentItemId;
          var sacrifices = (Request as Net.Generated.Equipment.RankUpEquipmentItem.Request).sacrifices;

          for (int i = 0; i < sacrifices.Count; i++)
          {
            // Only positive ids are removed; entries with zero or negative ids are skipped.
            if (sacrifices[i].equipmentItemId > 0)
            {
              equipModel.RemoveItem(sacrifices[i].equipmentItemId);
            }
          }

          // Looked up after the sacrifices are removed, using the same request id as equipID.
          EquipmentItemVO item = equipModel.GetItem((Request as Net.Generated.Equipment.RankUpEquipmentItem.Request).equipmentItemId);

          // Same id matching as in identify: returned abilities the item lacks are ignored, and
          // matching ones take level, unlocked and visible.
          for (int upgradeCounter = 0; upgradeCounter < Msg.abilities.Count; upgradeCounter++)
          {
            EquipmentAbility ability = Msg.abilities[upgradeCounter];
            for(int i = 0; i < item.GetItem.abilities.Count; ++i )
            {
              var ab = item.GetItem.abilities[i];
              if(ab.id == ability.id)
              {
                Debug.Log( "Upgrade ability current level: " + ab.currentlevel + " -> " + ability.currentlevel 
                  +" is unlocked "+ ab.isUnlocked + " -> "+ ability.isUnlocked);
                ab.currentlevel = ability.currentlevel;
                ab.isUnlocked = ability.isUnlocked;
                ab.isVisible = ability.isVisible;
              }
            }
          }
          // Only products flagged as alliance points count. For example, products of 30 alliance,
          // 5 other and 20 alliance give 50. With no obtainedProducts the total stays 0.
          int allianceGainAmount = 0;
          if (Msg.obtainedProducts != null)
          {
            for (int i = 0; i < Msg.obtainedProducts.obtainedProducts.Count; i++)
            {
              if (Msg.obtainedProducts.obtainedProducts[i].isAlliancePoints)
                allianceGainAmount += Msg.obtainedProducts.obtainedProducts[i].amount;
            }
          }

          // Combines the request's item id, the alliance total and the server's
          // selectedEquipmentItemId.
          RankUpEquipItemVO rankUpItem = new RankUpEquipItemVO(equipID,allianceGainAmount, Msg.selectedEquipmentItemId);

          CharacterManagementCallbacks.RankUpEquipmentSuccessCallback.Dispatch(rankUpItem);
          break;
        default:
          CharacterManagementCallbacks.RankUpEquipmentFailCallback.Dispatch( (int)Msg.error );
          break;
      }
		}

    public static ISendProtoNetMessageVO CreateRequest(int itemId, int expectedHc1Compensation, List<Net.Generated.EquipmentSacrifice> pSacrifices)
    {
      var msg = new Net.Generated.Equipment.RankUpEquipmentItem.Request
      {
        equipmentItemId = itemId,
        expectedHc1Compensation = expectedHc1Compensation
      };

      // The caller's sacrifices are appended to the message's list in the given order.
      msg.sacrifices.AddRange(pSacrifices);

      return new SendProtoNetMessageVO(Net.Generated.Commands.RankUpEquipmentItem, msg);
    }
	}
}
