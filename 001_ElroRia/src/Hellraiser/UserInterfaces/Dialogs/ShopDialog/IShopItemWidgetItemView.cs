using System;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Genie;
using ElroRia.Genie.Signals;
using ElroRia.BalancingValues;
using ElroRia.Hellraiser.ExtensionMethods;
using ElroRia.FileLoading.Signals.AssetBundles;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.FileLoading.Signals.Tasks;
using Core.Payment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Bunker.Security;
using ElroRia.Genie.Tasks;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Items.VOs;
using ElroRia.Hellraiser.Items.Common.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    /// <summary>
    /// Implemented by a shop entry view. Init takes the asset bundle and pool models, and
    /// ConfigItem binds one payment package.
    /// </summary>
    public interface IShopItemWidgetItemView
    {
        void Init(AssetBundleModel pAssetBundleModel, IPoolModel pPoolModel, string pName, string pPrefabName, Transform pContainer);
        /// <summary>
        /// The purchase callback is typed to take a payment package, the same type as the item
        /// being configured.
        /// </summary>
        void ConfigItem(IGamePaymentPackage item, Action<IGamePaymentPackage> callbackPurchase, LootGatchaBalancingModel lootGatchaBalancingModel);
        void Reset();
        GameObject GetGameObject();
        string GetPrefabName();
    }
}
