/*
 * Upgrades one equipped item by a single level. Equipped items are walked in potential-power
 * order, and the first item whose next level is within EQUIPMENT_UPGRADE_LIMIT and whose balancing
 * cost can be paid is sent as an upgrade request. A success listener is attached just before
 * dispatch, and it removes itself when it fires. Failure is reached only when no item qualifies.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.General.Enums;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.InfernalBot;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskDescription("Upgrade equipment, order by best potencial")]
  [TaskCategory("InfernalBot/Equipment")]
  public class UpgradeEquipment : BaseInjectableAction
  {
    /// <summary>
    /// Highest level an item may be upgraded to. An item at level 29 may go to 30; one at level 30
    /// is skipped.
    /// </summary>
    private const int EQUIPMENT_UPGRADE_LIMIT = 30;

    [Inject]
    public BotPlayerModel BotPlayerModel { get; set; }

    [Inject]
    public CashModel CashModel { get; set; }

    [Inject]
    public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

    [Inject]
    public UpgradeEquipmentPreServerSignal UpgradeEquipmentPreServerSignal { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    public override void OnStart()
    {
      base.OnStart();
      currentStatus = TaskStatus.Running;
      List<EquipmentItemVO> items = this.BotPlayerModel.GetEquipedItemListSortedByPotentialPower();

      for ( int i = 0; i < items.Count; ++i )
      {
        // The first item that gets a request ends the search. Later items are not tried even if
        // the request is later rejected.
        if ( TryToUpgrade( items[i] ) )
        {
          return;
        }
      }

      currentStatus = TaskStatus.Failure;
    }

    private bool TryToUpgrade( EquipmentItemVO pItem )
    {
      Log( ELoggerLevel.LOG, $"Try to upgrade :: {pItem.CollectorsId}" );

      int desiredUpgradeLevel = pItem.GetItemLevel + 1;
      if ( desiredUpgradeLevel <= EQUIPMENT_UPGRADE_LIMIT )
      {
        // The cost is looked up for the target level, not the current one, by the item's
        // definition id.
        Currency cost = EquipmentBalancingModel.GetBalancingUpgradeEquipmentCost( pItem.GetItem.definitionId, desiredUpgradeLevel );
        if ( CashModel.HasEnough( cost.Id, cost.Amount ) )
        {
          CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.AddListener( OnUpgradeItemSuccess );
          UpgradeEquipmentPreServerSignal.Dispatch( new UpgradeEquipmentVO( pItem.GetItem.id, new Currency( 0, 0 ) ) );
          return true;
        }
        else
        {
          Log( ELoggerLevel.LOG, $"Not enough money" );
        }
      }

      return false;
    }

    private void OnUpgradeItemSuccess( LevelUpEquipItemVO pLevelUpEquipItemVO )
    {
      Log( ELoggerLevel.LOG, $"Success" );

      // The listener is removed here on success. This is the only place it is removed, as this
      // class has no OnEnd override.
      CharacterManagementCallbacks.UpgradeEquipmentSuccessCallback.RemoveListener( OnUpgradeItemSuccess );
      currentStatus = TaskStatus.Success;
    }
  }
}
