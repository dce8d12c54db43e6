/*
 * Holds the shop catalog the UI reads: a map from category id to its packages, plus the display
 * order of category ids. RequestShopItems starts two independent loads: a server request for shop
 * items and categories, and a product-info query to the payment service. OnShopItemsReceived and
 * OnProductInfosReceived fill the map and dispatch the change signals. The category
 * CORE_ITEMS_CATEGORY_ID holds the payment service's products and is dropped when the payment
 * module has not reported success, so OnPaymentModuleInitialized needs to run before
 * RequestShopItems. Purchases go straight to the payment service, and failures with negative error
 * codes show a popup.
 */
using Core.Payment;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.ShopCommon;
using UnityEngine;
using Core.Localization;

namespace ElroRia.Hellraiser.Shop.Models
{
    public class ShopModel
    {
        /// <summary>
        /// Key of the category holding the payment-service products; a server category with this id
        /// fills the same list.
        /// </summary>
        public const int CORE_ITEMS_CATEGORY_ID = -1;

        /// <summary>
        /// Base of WebShopURL.
        /// </summary>
        private const string shopBaseURL = "http://itemshop.shop.example/";

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public RockyCore.UserInterface.Components.UIManager UiManager { get; set; }

        [Inject]
        public global::Core.Payment.IPaymentService PaymentService { get; set; }

        /// <summary>
        /// OnShopProductsChanged fires after either load completes; the other two signals tell
        /// which load it was.
        /// </summary>
        public Signal OnShopProductsChanged = new Signal();
        public Signal OnPaymentProductsLoaded = new Signal();
        public Signal OnCategoryProductsLoaded = new Signal();

        /// <summary>
        /// Sorts the core category after each product-info load.
        /// </summary>
        private readonly IComparer<IGamePaymentPackage> paymentPackageComparer = new SemiNumericDoubleStringComparer();

        /// <summary>
        /// Maps category id to packages. GetCategoryItems hands out these lists directly, so
        /// callers see later clears and refills.
        /// </summary>
        private Dictionary<int, List<IGamePaymentPackage>> itemsByCategory;
        /// <summary>
        /// Category ids in display order, rebuilt on each shop item response.
        /// </summary>
        public List<int> orderedCategoryIds;
        public string CashHash { get; private set; }
        public string WebShopURL { get; private set; }

        /// <summary>
        /// These flags stop duplicate requests while one is in flight; each is cleared when its
        /// response arrives.
        /// </summary>
        private bool _isRequestingCategories = false;
        private bool _isRequestingProducts = false;
        private bool isPaymentServiceInitializedSuccess = false;

        /// <summary>
        /// WebShopURL is built from the base, the converted shop language code, the hash, and an
        /// sid query value taken from DateTime.UtcNow's default string form.
        /// </summary>
        public void SetCashHash(string pHash, string pLanguage)
        {
            this.CashHash = pHash;
            this.WebShopURL = string.Concat(shopBaseURL,
                LanguageCodeConverters.ISOToPELSALIAShop(pLanguage), "/",
                pHash, "?sid=", DateTime.UtcNow);
        }

        public void OnPaymentModuleInitialized(bool pSuccess)
        {
            isPaymentServiceInitializedSuccess = pSuccess;
        }

        /// <summary>
        /// Runs after injection because it needs PaymentService. It seeds the core category with an
        /// empty list, so GetCategoryItems returns an empty list rather than null before products
        /// load.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            PaymentService.OnProductInfosReceived += OnProductInfosReceived;
            PaymentService.OnPurchaseSuccess += OnPurchaseSuccess;
            PaymentService.OnPurchaseFailed += OnPurchaseFailed;

            itemsByCategory = new Dictionary<int, List<IGamePaymentPackage>>();
            itemsByCategory.Add(CORE_ITEMS_CATEGORY_ID, new List<IGamePaymentPackage>());

            orderedCategoryIds = new List<int>();
        }

        protected void OnDestroy()
        {
            GeneralCallbacks.ShopItemsReceivedSuccessCallback.RemoveListener(OnShopItemsReceived);
        }

        /// <summary>
        /// Returns null for an unknown category, including the core category after RequestShopItems
        /// has removed it.
        /// </summary>
        public List<IGamePaymentPackage> GetCategoryItems(int pCategory)
        {
            if (itemsByCategory.ContainsKey(pCategory))
            {
                return itemsByCategory[pCategory];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The server listener is added per request and removed in OnShopItemsReceived, so only a
        /// pending request gets its response handled.
        /// </summary>
        public void RequestShopItems()
        {
            if (!_isRequestingCategories)
            {
                _isRequestingCategories = true;
                GeneralCallbacks.ShopItemsReceivedSuccessCallback.AddListener(OnShopItemsReceived);
                // Core Item request
                SendProtoNetMessageSignal.Dispatch(GetShopItemsServerCommand.CreateRequest());
            }

            // Payment Items Request
            if (isPaymentServiceInitializedSuccess)
            {
                if (!_isRequestingProducts)
                {
                    _isRequestingProducts = true;
                    PaymentService.GetProductInfos();
                }
            }
            else
            {
                // Without a working payment module the core category is removed entirely, so
                // GetCategoryItems returns null for it.
                itemsByCategory.Remove(CORE_ITEMS_CATEGORY_ID);
                _isRequestingProducts = false;
            }
        }

        /// <summary>
        /// Tracks the checkout before handing the package to the payment service; the result
        /// arrives through the payment service's purchase events.
        /// </summary>
        public void RequestPurchaseProduct(IGamePaymentPackage package)
        {
            Things.Get<TrackingManager>().TrackCheckOut();
            PaymentService.BuyPackage(package);
        }

        /// <summary>
        /// Builds packages for all items, fills each received category's list in the order of its
        /// item ids, and orders categories by their index field. Item ids with no matching item are
        /// skipped. Categories missing from this response keep their old lists but drop out of
        /// orderedCategoryIds.
        /// </summary>
        private void OnShopItemsReceived(Hellraiser.Net.Generated.ShopCommon.ShopItem[] items, Hellraiser.Net.Generated.ShopCommon.ShopCategory[] newcategories)
        {
            GeneralCallbacks.ShopItemsReceivedSuccessCallback.RemoveListener(OnShopItemsReceived);

            List<PaymentPackageVO> paymentPackages = new List<PaymentPackageVO>();

            for (int i = 0; i < items.Length; i++)
            {
                paymentPackages.Add(new PaymentPackageVO(items[i]));
            }

            orderedCategoryIds.Clear();
            List<Hellraiser.Net.Generated.ShopCommon.ShopCategory> notYetAddedCategories = new List<Hellraiser.Net.Generated.ShopCommon.ShopCategory>();
            for (int categoryIndex = 0; categoryIndex < newcategories.Length; categoryIndex++)
            {
                // Existing lists are cleared and refilled in place, which keeps references handed
                // out earlier valid.
                if (!itemsByCategory.ContainsKey(newcategories[categoryIndex].id))
                {
                    itemsByCategory.Add(newcategories[categoryIndex].id, new List<IGamePaymentPackage>());
                }
                else
                {
                    itemsByCategory[newcategories[categoryIndex].id].Clear();
                }

                Hellraiser.Net.Generated.ShopCommon.ShopCategory listShopCategory = newcategories[categoryIndex];
                for (int itemInCat = 0; itemInCat < listShopCategory.itemIds.Count; itemInCat++)
                {
                    string itemId = listShopCategory.itemIds[itemInCat];
                    PaymentPackageVO shopItemById = GetShopItemById(itemId, paymentPackages);
                    if(shopItemById == null)
                    {
                        continue;
                    }
                    itemsByCategory[newcategories[categoryIndex].id].Add(shopItemById);
                }

                // The core category's list is still filled above, but it is left out of the
                // display order while payments are unavailable.
                if (newcategories[categoryIndex].id == CORE_ITEMS_CATEGORY_ID && !isPaymentServiceInitializedSuccess)
                {
                    continue;
                }

                // Insertion sort by index: each category goes before the first one with a larger
                // index, so equal indexes keep arrival order. E.g. indexes 2, 0, 2 give the order
                // 0, 2, 2, with the two 2s in arrival order.
                bool added = false;
                for (int i = 0; i < notYetAddedCategories.Count; i++)
                {
                    if (notYetAddedCategories[i].index > newcategories[categoryIndex].index)
                    {
                        notYetAddedCategories.Insert(i, newcategories[categoryIndex]);
                        added = true;
                        break;
                    }
                }

                if (!added)
                {
                    notYetAddedCategories.Add(newcategories[categoryIndex]);
                }

            }

            for (int i = 0; i < notYetAddedCategories.Count; i++)
            {
                orderedCategoryIds.Add(notYetAddedCategories[i].id);
            }

            _isRequestingCategories = false;
            OnShopProductsChanged.Dispatch();
            OnCategoryProductsLoaded.Dispatch();
        }

        /// <summary>
        /// Linear search; if product identifiers repeat, the first match wins.
        /// </summary>
        private PaymentPackageVO GetShopItemById(string pShopItemId, List<PaymentPackageVO> pItemList)
        {
            for (int i = 0; i < pItemList.Count; i++)
            {
                if (pItemList[i].ProductIdentifier == pShopItemId)
                {
                    return pItemList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the core category's contents with the received products and sorts them. The
        /// list is re-created first if RequestShopItems removed it.
        /// </summary>
        private void OnProductInfosReceived(IGamePaymentPackage[] pGamePaymentPackages)
        {
            if (pGamePaymentPackages == null)
            {
                return;
            }
            Debug.Log("ShopModel :: OnProductInfosReceived :: " + pGamePaymentPackages.Length);

            if (!itemsByCategory.ContainsKey(CORE_ITEMS_CATEGORY_ID))
            {
                itemsByCategory.Add(CORE_ITEMS_CATEGORY_ID, new List<IGamePaymentPackage>());
            }
            itemsByCategory[CORE_ITEMS_CATEGORY_ID].Clear();
            for (int i = 0; i < pGamePaymentPackages.Length; i++)
            {
                itemsByCategory[CORE_ITEMS_CATEGORY_ID].Add(pGamePaymentPackages[i]);
            }

            itemsByCategory[CORE_ITEMS_CATEGORY_ID].Sort(paymentPackageComparer);

            _isRequestingProducts = false;
            Things.Get<TrackingManager>().TrackShopLoaded();
            OnShopProductsChanged.Dispatch();
            OnPaymentProductsLoaded.Dispatch();
        }

        /// <summary>
        /// Error codes -30 and -29 show a popup whose button opens the settings popup; any other
        /// negative code shows a generic failure popup; zero or positive codes show nothing.
        /// </summary>
        private void OnPurchaseFailed(PaymentErrorVO obj)
        {
            if (obj.ErrorCode == -30 || obj.ErrorCode == -29)
            {
                UiManager.Show(UiElementNames.GENERIC_POPUP,
                    new GenericPopupVO(global::Core.Localization.Localize.Text("shop_purchase_failDialog_title"),
                                       "You are not connected to Facebook. Please go to Settings -> Account and click Login with Facebook",
                                       GoToSettingsAccount));
            }
            else if (obj.ErrorCode < 0)
            {
                UiManager.Show(UiElementNames.GENERIC_POPUP,
                    new GenericPopupVO(global::Core.Localization.Localize.Text("shop_purchase_failDialog_title"),
                                       global::Core.Localization.Localize.Text("shop_purchase_failDialog_description"),
                                       () => { }));
            }
        }

        /// <summary>
        /// Opens the settings popup with no parent view.
        /// </summary>
        private void GoToSettingsAccount()
        {
            UiManager.Show(UiElementNames.SETTINGS_POPUP, (RectTransform)null);
        }

        private void OnPurchaseSuccess(string obj)
        {
        }
    }
}
