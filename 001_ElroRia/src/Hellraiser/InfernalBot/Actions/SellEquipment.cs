/*
 * Sells one piece of equipment. It takes the first entry of the player's power-sorted equipment
 * list and sends a sell request for its id. The task stays Running until the success or failure
 * callback sets the status, and OnEnd unsubscribes both callbacks.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.General.Enums;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.InfernalBot;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskDescription("Sell most expensive equipment")]
  [TaskCategory("InfernalBot/Equipment")]
  public class SellEquipment : BaseInjectableAction
  {
    [Inject]
    public BotPlayerModel BotPlayerModel { get; set; }

    [Inject]
    public SellEquipmentPreServerSignal SellEquipmentPreServerSignal { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void OnStart()
    {
      base.OnStart();
      List<EquipmentItemVO> items = this.BotPlayerModel.GetEquipmentSortedByPower();

      currentStatus = TaskStatus.Running;
      // With no equipment the task fails at once, and no listeners are attached.
      if ( items.Count > 0 )
      {
        CharacterManagementCallbacks.SellEquipmentSuccessCallback.AddListener( OnSellEquipmentSuccess );
        CharacterManagementCallbacks.SellEquipmentFailCallback.AddListener( OnSellEquipmentFail );
        // Only items[0] is sold, so which item goes depends entirely on the order
        // GetEquipmentSortedByPower returns.
        SellEquipmentPreServerSignal.Dispatch( new int[] { items[0].GetItem.id } );
      }
      else
      {
        currentStatus = TaskStatus.Failure;
      }
    }

    private void OnSellEquipmentFail( int pError )
    {
      Log( ELoggerLevel.ERROR, $"Error = {pError}" );

      currentStatus = TaskStatus.Failure;
    }

    private void OnSellEquipmentSuccess()
    {
      Log( ELoggerLevel.LOG, $"Success" );

      currentStatus = TaskStatus.Success;
    }

    public override void OnEnd()
    {
      base.OnEnd();

      CharacterManagementCallbacks.SellEquipmentSuccessCallback.RemoveListener( OnSellEquipmentSuccess );
      CharacterManagementCallbacks.SellEquipmentFailCallback.RemoveListener( OnSellEquipmentFail );
    }
  }
}
