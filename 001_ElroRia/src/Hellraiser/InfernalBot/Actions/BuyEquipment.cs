/*
 * Buys one equipment item from a shop category, paying with a chosen currency. OnStart subscribes
 * to the shop-load and purchase-result events and then asks the shop to load its items. When the
 * load event arrives, items priced in CurrencyToUse are collected and sorted by price. The first
 * affordable item in that order is sent as a purchase request. The task stays Running until a
 * success or failure callback sets its final status, and OnEnd unsubscribes the purchase
 * listeners.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.RewardSystem.VOs;
using BehaviorDesigner.Runtime.Tasks;
using Core.Payment;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskCategory("InfernalBot/Equipment")]
  [TaskDescription("Buy equipment using a specific currency, order by price")]
  public class BuyEquipment : BaseInjectableAction
  {
    /// <summary>
    /// Matched against each item's currency.Id, so only items priced in this currency are
    /// considered.
    /// </summary>
    public int CurrencyToUse = 1;
    /// <summary>
    /// Category id passed to ShopModel.GetCategoryItems once the shop has loaded.
    /// </summary>
    public int EquipmentCategory = 1;

    [Inject]
    public CashModel CashModel { get; set; }

    [Inject]
    public ShopModel ShopModel { get; set; }

    [Inject]
    public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

    [Inject]
    public GeneralCallbacks GeneralCallbacks { get; set; }

    private int listIndex;
    /// <summary>
    /// Filled only in OnEquipmentItensLoaded and sorted cheapest first; BeginBuyProcess indexes
    /// into it through listIndex.
    /// </summary>
    private List<global::Core.Payment.IGamePaymentPackage> equipmentList;

    public override void OnStart()
    {
      base.OnStart();
      currentStatus = TaskStatus.Running;
      // Listeners are attached before RequestShopItems, so a load or purchase event raised during
      // the request still reaches this task.
      ShopModel.OnCategoryProductsLoaded.AddListener( OnEquipmentItensLoaded );
      GeneralCallbacks.BuyShopItemSuccessCallback.AddListener( OnBuyEquipmentSuccess );
      GeneralCallbacks.BuyShopItemFailureCallback.AddListener( OnBuyEquipmentFail );

      Log( ELoggerLevel.LOG, $"EquipmentCategory = {EquipmentCategory} :: CurrencyToUse = {CurrencyToUse}" );
      ShopModel.RequestShopItems();
    }

    private void OnEquipmentItensLoaded()
    {
      // Unsubscribes at once, so a later category reload cannot rebuild the list or send a second
      // purchase.
      ShopModel.OnCategoryProductsLoaded.RemoveListener( OnEquipmentItensLoaded );

      equipmentList = new List<global::Core.Payment.IGamePaymentPackage>();

      List<global::Core.Payment.IGamePaymentPackage> itemList = ShopModel.GetCategoryItems( EquipmentCategory );

      Log( ELoggerLevel.LOG, $"{itemList.Count} items loaded" );

      for ( int i = 0; i < itemList.Count; ++i )
      {
        // Items whose ShopData is not HellraiserShopData are skipped. This keeps the casts in
        // SortByPrice and TryBuyEquipment from yielding null for listed items.
        if ( itemList[i].ShopData is HellraiserShopData )
        {
          HellraiserShopData firstItem = itemList[i].ShopData as HellraiserShopData;

          if ( firstItem.currency.Id == CurrencyToUse )
          {
            equipmentList.Add( itemList[i] );
            Log( ELoggerLevel.LOG, " -- Title = " + firstItem.Title + " :: Description = " + firstItem.Description + " :: Currency = " + firstItem.Currency );
          }
        }
      }

      // With no item in the requested currency the task fails, and BeginBuyProcess is never
      // reached with an empty list.
      if ( equipmentList.Count == 0 )
      {
        currentStatus = TaskStatus.Failure;
      }
      else
      {
        equipmentList.Sort( SortByPrice );
        BeginBuyProcess();
      }
    }

    /// <summary>
    /// Sorts ascending by amount: 100 against 250 returns -150, so the 100 item comes first.
    /// Differences that round to zero count as equal, and List.Sort does not keep the order of
    /// equal items.
    /// </summary>
    private int SortByPrice( IGamePaymentPackage item1, IGamePaymentPackage item2 )
    {
      HellraiserShopData data1 = item1.ShopData as HellraiserShopData;
      HellraiserShopData data2 = item2.ShopData as HellraiserShopData;
      return Mathf.RoundToInt( data1.currency.Amount - data2.currency.Amount );
    }

    private void BeginBuyProcess()
    {
      listIndex = 0;

      // Walks the list from the cheapest item and stops at the first one whose request was sent.
      // If the index runs past the end, every item was unaffordable and the task fails.
      while ( !TryBuyEquipment( equipmentList[listIndex] ) )
      {
        listIndex++;
        if ( listIndex >= equipmentList.Count )
        {
          currentStatus = TaskStatus.Failure;
          return;
        }
      }
    }

    private bool TryBuyEquipment( IGamePaymentPackage pShopItem )
    {
      HellraiserShopData item = pShopItem.ShopData as HellraiserShopData;

      Currency currencyToUse = item.currency;
      // Affordability is checked locally before sending. True means only that the request went
      // out; the purchase result arrives later through GeneralCallbacks.
      if ( CashModel.HasEnough( currencyToUse.Id, currencyToUse.Amount ) )
      {
        Log( ELoggerLevel.LOG, $"Buying :: {item.Title}" );
        SendProtoNetMessageSignal.Dispatch( BuyShopItemServerCommand.CreateRequest( pShopItem.ProductIdentifier, new Currency( 0, 0 ) ) );
        return true;
      }
      else
      {
        Log( ELoggerLevel.LOG, $"Not enough money" );
      }

      return false;
    }

    private void OnBuyEquipmentFail( int pError )
    {
      Log( ELoggerLevel.ERROR, $"Error = {pError}" );

      // Any server rejection fails the whole task, and no further items from the sorted list are
      // tried.
      currentStatus = TaskStatus.Failure;
    }

    private void OnBuyEquipmentSuccess( RewardViewVO rewardVO )
    {
      Log( ELoggerLevel.LOG, $"Success" );

      currentStatus = TaskStatus.Success;
    }

    public override void OnEnd()
    {
      base.OnEnd();
      // Removing these listeners stops a finished task from reacting to purchases made later by
      // other tasks.
      GeneralCallbacks.BuyShopItemSuccessCallback.RemoveListener( OnBuyEquipmentSuccess );
      GeneralCallbacks.BuyShopItemFailureCallback.RemoveListener( OnBuyEquipmentFail );
    }
  }
}
