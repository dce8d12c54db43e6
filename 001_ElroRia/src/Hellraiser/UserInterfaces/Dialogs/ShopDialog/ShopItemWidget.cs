using System;
using Core.Payment;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Shop.VOs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    /// <summary>
    /// One package in the shop dialog's row: its title and price, and a buy button that hands the
    /// package to the dialog's purchase callback. ShopDialog pools these, so ConfigItem can run
    /// again on a reused instance after Reset.
    /// </summary>
    public class ShopItemWidget : MonoBehaviour, IShopItemWidgetItemView
    {
        [SerializeField] private TextMeshProUGUI titleText;
        [SerializeField] private TextMeshProUGUI priceText;
        [SerializeField] private Button buyButton;

        private string prefabName;
        private IGamePaymentPackage package;
        private Action<IGamePaymentPackage> callbackPurchase;

        /// <summary>
        /// The object takes pName, while prefabName is kept separately so ClearItems can return the
        /// widget to its pool.
        /// </summary>
        public void Init(AssetBundleModel pAssetBundleModel, IPoolModel pPoolModel, string pName, string pPrefabName, Transform pContainer)
        {
            name = pName;
            prefabName = pPrefabName;

            transform.SetParent(pContainer, false);
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Texts come from the package's HellraiserShopData; a package without it (a store
        /// package) keeps the texts empty.
        /// </summary>
        public void ConfigItem(IGamePaymentPackage item, Action<IGamePaymentPackage> callbackPurchase, LootGatchaBalancingModel lootGatchaBalancingModel)
        {
            package = item;
            this.callbackPurchase = callbackPurchase;

            var shopData = item.ShopData as HellraiserShopData;
            if (shopData != null)
            {
                titleText.text = shopData.Title;
                priceText.text = shopData.PriceAsString;
            }

            buyButton.onClick.AddListener(OnBuyClick);
        }

        private void OnBuyClick()
        {
            callbackPurchase(package);
        }

        /// <summary>
        /// Drops the package and the click listener, and detaches from the grid before the pool
        /// takes the object back.
        /// </summary>
        public void Reset()
        {
            buyButton.onClick.RemoveListener(OnBuyClick);
            package = null;
            callbackPurchase = null;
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
