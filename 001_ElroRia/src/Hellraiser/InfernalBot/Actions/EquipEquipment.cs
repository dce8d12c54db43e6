/*
 * Equips one inventory item onto a hero with a free matching slot. Heroes are ordered by the
 * shared sorting method and items by power. The first hero–item pair that fits is sent as an equip
 * request, and the task stays Running until the success or failure callback decides the result.
 * OnEnd unsubscribes both callbacks.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.General.Enums;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.InfernalBot;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskCategory("InfernalBot/Equipment")]
  [TaskDescription("Equip best equipment to best hero if it's possible")]
  public class EquipEquipment : BaseInjectableAction
  {
    public BotPlayerModel.SharedEHeroesSortingMethods SortingMethod;

    [Inject]
    public BotPlayerModel BotPlayerModel { get; set; }

    [Inject]
    public HeroEquipItemPreServerSignal HeroEquipItemPreServerSignal { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    [Inject]
    public global::ElroRia.Hellraiser.Account.Models.EquipmentInventoryModel EquipmentInventoryModel { get; set; }

    /// <summary>
    /// Written by HasEmptySlot through its out parameter and passed unchanged to the equip signal,
    /// so the slot index always comes from the latest successful check.
    /// </summary>
    private int availableSlotIndex;

    public override void OnStart()
    {
      base.OnStart();

      currentStatus = TaskStatus.Running;
      CharacterManagementCallbacks.HeroEquipItemSuccessCallback.AddListener( OnHeroEquipItemSuccess );
      CharacterManagementCallbacks.HeroEquipItemFailCallback.AddListener( OnHeroEquipItemFail );

      List<EquipmentItemVO> items = this.BotPlayerModel.GetEquipmentSortedByPower();
      List<ActorDataModel> heroes = this.BotPlayerModel.GetHeroesSorted( SortingMethod.Value );

      // Heroes form the outer loop, so an earlier hero in sort order takes priority over a
      // stronger item. With heroes A, B and items X, Y, the tries run A-X, A-Y, B-X, B-Y, and the
      // first fit ends the search.
      for ( int i = 0; i < heroes.Count; i++ )
      {
        for ( int j = 0; j < items.Count; j++ )
        {
          if ( TryEquipItemToHero( heroes[i], items[j] ) )
          {
            return;
          }
        }
      }

      // Reached when no hero has a free slot for any item, including when either list is empty.
      currentStatus = TaskStatus.Failure;
    }

    private bool TryEquipItemToHero( ActorDataModel pHero, EquipmentItemVO pItem )
    {
      Log( ELoggerLevel.LOG, $"Trying to equip item ({pItem.CollectorsId}) in hero ({pHero.CollectorID})" );

      if ( pHero.HasEmptySlot( pItem, out availableSlotIndex ) )
      {
        // Returning true means only that the request was sent; the outcome arrives through
        // CharacterManagementCallbacks.
        HeroEquipItemPreServerSignal.Dispatch( pHero, pItem.GetItem, availableSlotIndex );
        return true;
      }
      else
      {
        Log( ELoggerLevel.LOG, $"Cannot equip" );
      }

      return false;
    }

    private void OnHeroEquipItemSuccess( EquipmentItemVO item )
    {
      Log( ELoggerLevel.LOG, $"Item equipped!" );
      currentStatus = TaskStatus.Success;
    }

    private void OnHeroEquipItemFail( int pError )
    {
      Log( ELoggerLevel.ERROR, $"Error = {pError}" );
      currentStatus = TaskStatus.Failure;
    }

    public override void OnEnd()
    {
      base.OnEnd();
      CharacterManagementCallbacks.HeroEquipItemSuccessCallback.RemoveListener( OnHeroEquipItemSuccess );
      CharacterManagementCallbacks.HeroEquipItemFailCallback.RemoveListener( OnHeroEquipItemFail );
    }
  }

}
