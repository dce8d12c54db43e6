/*
 * Minimal item view used as the single web shop entry. Init names it and reparents it under the
 * content container at unit scale, keeping the pool key that GetPrefabName returns. ConfigItem
 * ignores its arguments. Reset detaches the button from its parent so the dialog can return it to
 * the pool under that key.
 */
using Core.Payment;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    //main purpose of this class is to initialize webshop buttons
    public class ShopItemWebShopButton : MonoBehaviour, IShopItemWidgetItemView
    {
        /// <summary>
        /// Pool key passed in by the dialog; it is separate from the object name set in Init.
        /// </summary>
        private string prefabName;

        public void Init(AssetBundleModel pAssetBundleModel, IPoolModel pPoolModel, string pName, string pPrefabName, Transform pContainer)
        {
            name = pName;
            prefabName = pPrefabName;

            transform.SetParent(pContainer, false);
            transform.localScale = Vector3.one;
        }

        public void ConfigItem(IGamePaymentPackage item, Action<IGamePaymentPackage> callbackPurchase, LootGatchaBalancingModel lootGatchaBalancingModel)
        {
        }

        public void Reset()
        {
            // Detaching keeps the pooled object out of the dialog's content container.
            transform.SetParent(null);
        }

        public GameObject GetGameObject()
        {
            return gameObject;
        }

        public string GetPrefabName()
        {
            return prefabName;
        }
    }
}
