/*
 * Contract for a shop item view. It is set up from an asset bundle model, a pool model, a name, a
 * prefab name and a parent transform. It is then bound to a payment package, and a purchase is
 * reported through a callback that receives that package.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using Core.Payment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.BalancingData.Models;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    public interface IShopItemWidgetItemView
    {
        void Init(AssetBundleModel pAssetBundleModel, IPoolModel pPoolModel, string pName, string pPrefabName, Transform pContainer);
        void ConfigItem(IGamePaymentPackage item, Action<IGamePaymentPackage> callbackPurchase, LootGatchaBalancingModel lootGatchaBalancingModel);
        void Reset();
        GameObject GetGameObject();
        string GetPrefabName();
    }
}
