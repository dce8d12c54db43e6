/*
 * Handles the server's reply to an equipment level-up and builds the matching request.
 * CreateRequest packs the item id and the expected compensation into a LevelUpEquipmentItem
 * request. When the response arrives, Execute either reports the error code or applies the new
 * level to EquipmentInventoryModel and sends a LevelUpEquipItemVO through the success callback.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Helpers.DataStructures;
using ElroRia.Hellraiser.Net.Generated;
using LevelUpEquipmentItem = ElroRia.Hellraiser.Net.Generated.Equipment.LevelUpEquipmentItem;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ProtoBuf;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  class UpgradeEquipmentServerCommand : ProtoNetCommand<LevelUpEquipmentItem.Response>
  {
    [Inject]
    public EquipmentInventoryModel EquipmentInventoryModel { get; set; }
    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void Execute()
    {
      if( Msg.error != ErrorCodes.OK )
      {
        // The error enum is cast to int for the fail callback, and the inventory model is left
        // untouched on this path.
        CharacterManagementCallbacks.UpgradeEquipmentFailCallback.Dispatch((int) Msg.error);
        return;
      }
      // The item id is read back from the request that this response answers.
      int itemId = ( Request as LevelUpEquipmentItem.Request ).equipmentItemId;
      int diff = EquipmentInventoryModel.LevelUp(Msg.newLevel, itemId);

      int earnedTyranny = 0;
      if( Msg.obtainedProducts != null )
      {
        // Only products flagged isAlliancePoints count: amounts 5 (flagged), 3 and 2 (flagged)
        // give earnedTyranny 7.
        for( int i = 0; i < Msg.obtainedProducts.obtainedProducts.Count; i++ )
        {
          if( Msg.obtainedProducts.obtainedProducts[i].isAlliancePoints )
          {
            earnedTyranny += Msg.obtainedProducts.obtainedProducts[i].amount;
          }
        }
      }

      LevelUpEquipItemVO vo = new LevelUpEquipItemVO( itemId, Msg.newLevel, diff, earnedTyranny );
      CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.Dispatch( vo );
    }

    public static ISendProtoNetMessageVO CreateRequest( int itemId, Currency expectedHc1Compensation )
    {
      LevelUpEquipmentItem.Request request = new LevelUpEquipmentItem.Request();
      request.equipmentItemId = itemId;
      // Amount is narrowed to int by the cast.
      request.expectedHc1Compensation = (int) expectedHc1Compensation.Amount;
      return new SendProtoNetMessageVO( ElroRia.Hellraiser.Net.Generated.Commands.LevelUpEquipmentItem, request, null );
    }
  }
}
