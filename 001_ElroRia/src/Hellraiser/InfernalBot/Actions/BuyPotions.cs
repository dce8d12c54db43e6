/*
 * Buys one shop package from a configurable category, paying with a single currency. It asks the
 * shop to load its items, keeps the packages priced in that currency, sorts them by price and
 * requests the most expensive one the player can afford. The task stays Running from OnStart
 * onward. The shop-load handler fails it when nothing matches or nothing is affordable, and the
 * buy success or failure callbacks set the final result. OnEnd detaches every listener that
 * OnStart added.
 */
using Core.Payment;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
	[TaskDescription("Buy potions using a specific currency"), TaskCategory("InfernalBot/Resources")]
    public class BuyPotions : BaseInjectableAction
    {
        [Inject] public CashModel CashModel { get; set; }
	    [Inject] public ShopModel ShopModel { get; set; }
	    [Inject] public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }
	    [Inject] public GeneralCallbacks GeneralCallbacks { get; set; }

        private List<IGamePaymentPackage> potionList = new List<IGamePaymentPackage>();

        /// <summary>
        /// The shop category passed to GetCategoryItems; it is public, so each task instance in the
        /// tree can set its own.
        /// </summary>
        public int PotionCategory = 2;
        
        private int listIndex;
        /// <summary>
        /// Only packages whose currency Id equals this value are kept; the field is private, so
        /// every instance filters on 1.
        /// </summary>
        private int CurrencyToUse = 1;
        
        public override void OnStart()
	    {
	        base.OnStart();

	        currentStatus = TaskStatus.Running;
            ShopModel.OnCategoryProductsLoaded.AddListener(OnShopCategoryItensLoaded);
	        GeneralCallbacks.BuyShopItemSuccessCallback.AddListener(OnBuyEquipmentSuccess);
	        GeneralCallbacks.BuyShopItemFailureCallback.AddListener(OnBuyEquipmentFail);

	        Log(ELoggerLevel.LOG, "PotionCategory = " +
	                              PotionCategory +
	                              " :: CurrencyToUse = " + CurrencyToUse);

            // The listeners are attached before this request, so a load event raised during the
            // call is still handled.
            ShopModel.RequestShopItems();
	    }
        
        private void OnShopCategoryItensLoaded()
        {
            // The handler detaches itself so that a later shop refresh cannot start a second
            // purchase.
            ShopModel.OnCategoryProductsLoaded.RemoveListener(OnShopCategoryItensLoaded);
            potionList.Clear();

            List<IGamePaymentPackage> itens = ShopModel.GetCategoryItems(PotionCategory);
            Log(ELoggerLevel.LOG, itens.Count + " items loaded");

            for (int i = 0; i < itens.Count; i++)
            {
                if (itens[i].ShopData is HellraiserShopData)
                {
                    HellraiserShopData data = itens[i].ShopData as HellraiserShopData;
                    // Packages whose ShopData is not HellraiserShopData never enter potionList,
                    // which lets SortByPrice and TryToBuy cast without a type check.
                    if (data.currency.Id == CurrencyToUse)
                    {
                        potionList.Add(itens[i]);
                        Log(ELoggerLevel.LOG, " -- Title = " + data.Title + " :: Description = " + data.Description + " :: Currency = " + data.Currency);
                    }
                }
            }

            if (potionList.Count == 0)
            {
                currentStatus = TaskStatus.Failure;
                return;
            }

            potionList.Sort(SortByPrice);
            BeginBuyProcess();
        }

        private int SortByPrice(IGamePaymentPackage item1, IGamePaymentPackage item2)
        {
            HellraiserShopData price1 = item1.ShopData as HellraiserShopData;
            HellraiserShopData price2 = item2.ShopData as HellraiserShopData;

            // Gives ascending order by Amount: 100 against 250 gives -150, so the 100 package
            // sorts first; a difference that rounds to 0 counts as equal.
            return Mathf.RoundToInt(price1.currency.Amount - price2.currency.Amount);
        }

        private void BeginBuyProcess()
        {
            // Walks from the end of the sorted list, so the first affordable package found is the
            // most expensive the player can pay for; with prices 50, 120 and 300 and 150 in cash,
            // the 120 package is bought.
            for (int i = potionList.Count - 1; i >= 0; i--)
            {
                IGamePaymentPackage item = potionList[i];
                if(TryToBuy(item))
                    return;
            }
            
            currentStatus = TaskStatus.Failure;
        }

        private bool TryToBuy(IGamePaymentPackage pShopItem)
        {
            HellraiserShopData shopData = pShopItem.ShopData as HellraiserShopData;
            Currency price = shopData.currency;

            if (CashModel.HasEnough(price))
            {
                Log(ELoggerLevel.LOG, "Buying :: " + shopData.Title);
                // Returning true only means the request was sent; the outcome arrives later
                // through BuyShopItemSuccessCallback or BuyShopItemFailureCallback.
                SendProtoNetMessageSignal.Dispatch(BuyShopItemServerCommand.CreateRequest(pShopItem.ProductIdentifier, new Currency(0, 0)));
                return true;
            }
            else
            {
                Log(ELoggerLevel.LOG, "Not enough money");
                return false;
            }
        }

        private void OnBuyEquipmentFail(int pError)
        {
            Log(ELoggerLevel.ERROR, "Error = " + pError);
            currentStatus = TaskStatus.Failure;
        }

        private void OnBuyEquipmentSuccess(RewardViewVO rewardVO)
        {
            Log(ELoggerLevel.LOG, "Success");
            currentStatus = TaskStatus.Success;
        }

	    public override void OnEnd()
	    {
            base.OnEnd();
            // Removing the load listener again covers a task that ends before the shop items
            // arrive.
            ShopModel.OnCategoryProductsLoaded.RemoveListener(OnShopCategoryItensLoaded);
            GeneralCallbacks.BuyShopItemSuccessCallback.RemoveListener(OnBuyEquipmentSuccess);
            GeneralCallbacks.BuyShopItemFailureCallback.RemoveListener(OnBuyEquipmentFail);
	    }
    }
}
