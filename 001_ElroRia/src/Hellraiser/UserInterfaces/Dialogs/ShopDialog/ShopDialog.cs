/*
 * Runs the shop dialog. Init creates pools for the item and category prefabs, subscribes to
 * purchase and shop-model events, and shows or hides the prime-time banner. It then downloads the
 * shop asset bundles and, once they arrive, asks the shop model for items. When the model reports
 * changed products, the category strip is rebuilt from pooled widgets and one category is
 * selected, which refreshes the currency bar and refills the item grid. Purchases go either
 * through a confirmation popup and a server message or straight to the shop model, and results
 * come back through the general callbacks as reward or error popups. Load tracking fires only
 * after both payment and category products have loaded.
 */
using Core;
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.Views;
using Opencoding.Console;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    public class ShopDialog : AViewController<ShopDialogVO>
    {
        [SerializeField] private ScrollRect scrollRect;
        /// <summary>
        /// Parent of the item views; its width is recomputed each time the item list is rebuilt.
        /// </summary>
        [SerializeField] private Transform contentTransform;
        /// <summary>
        /// Only its cell size and spacing are read, to compute the content width.
        /// </summary>
        [SerializeField] private GridLayoutGroup gridLayoutGroup;
        /// <summary>
        /// Parent that category widgets are attached to when the strip is rebuilt.
        /// </summary>
        [SerializeField] private Transform categoryTransform;

        /// <summary>
        /// Hidden when there is no current offer at Init or when the offer ends.
        /// </summary>
        [SerializeField] private GameObject PrimeTimeBanner;
        [SerializeField] private TextMeshProUGUI BonusPercentTxt;
        [SerializeField] private TextMeshProUGUI OfferEndsInText;

        /// <summary>
        /// Currently selected tab; ClearCategories resets it to null so that the next
        /// SetCurrentCategory always counts as a change.
        /// </summary>
        private ShopCategoryWidget _currentCategoryWidget;

        [Inject] public AssetBundleModel AssetBundleModel { get; set; }

        [Inject] public Helpers.Models.IPoolModel PoolModel { get; set; }

        [Inject] public RockyCore.ProtobufNet.Commands.SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject] public Callbacks.GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject] public ElroRia.Hellraiser.Shop.Models.ShopModel ShopModel { get; set; }

        [Inject] public BalancingData.Models.LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

        [Inject] public ElroRia.Hellraiser.SpecialOffers.SpecialOffersModel SpecialOffersModel { get; set; }

        [Inject] public RockyCore.UserInterface.Components.UIManager UIManager { get; set; }

        [Inject] public Localization.Models.LocaModel LocaModel { get; set; }

        /// <summary>
        /// Pool keys for PoolModel.Get and Return, taken from the loaded prefab names.
        /// </summary>
        private string itemPrefabName;
        private string webShopButtonPrefabName;
        private string categoryItemPrefabName;

        /// <summary>
        /// Live item views in display order; ClearItems resets and returns them from the end.
        /// </summary>
        private List<IShopItemWidgetItemView> listShopItemViews;
        private List<ShopCategoryWidget> listShopCategoryViews;

        /// <summary>
        /// TrackEndOfOpen reports readiness only when both flags are set, whichever event arrives
        /// first.
        /// </summary>
        private bool isPaymentProductsLoaded;
        private bool isCategoryProductsLoaded;

        private Tracking.TrackingManager trackingManager;
        /// <summary>
        /// False after Init so the automatic first selection is not tracked as a tab click;
        /// SetCurrentCategory sets it true after its first run.
        /// </summary>
        private bool shouldTrackShopTabChanges;

        /// <summary>
        /// Runs after injection. Pools must exist before any widget is fetched from them. Listeners
        /// are attached before LoadShopAssets so that the products-changed event from the resulting
        /// request reaches OnShopCategoriesChanged.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            listShopItemViews = new List<IShopItemWidgetItemView>();
            listShopCategoryViews = new List<ShopCategoryWidget>();

            var itemPrefab = AssetBundleModel.Get<GameObject>(Helpers.Factories.ResourcePathGenerator.GetShopItemPath());
            var categoryItemPrefab = AssetBundleModel.Get<GameObject>(Helpers.Factories.ResourcePathGenerator.GetShopCategoryItemPath());

            // Cached names serve as pool keys for every later Get and Return.
            itemPrefabName = itemPrefab.name;
            categoryItemPrefabName = categoryItemPrefab.name;

            PoolModel.CreatePool(itemPrefab, externalParent: false);
            PoolModel.CreatePool(categoryItemPrefab, externalParent: false);

            GeneralCallbacks.BuyShopItemSuccessCallback.AddListener(OnShopPurchaseComplete);
            GeneralCallbacks.BuyShopItemFailureCallback.AddListener(OnShopPurchaseFailure);
            GeneralCallbacks.ShopRequestCategoryChange.AddListener(OnShopRequestCategoryChange);

            ShopModel.OnShopProductsChanged.AddListener(OnShopCategoriesChanged);
            ShopModel.OnPaymentProductsLoaded.AddListener(OnPaymentProductsLoaded);
            ShopModel.OnCategoryProductsLoaded.AddListener(OnCategoryProductsLoaded);

            // Prime Time
            PrimeTime offer = SpecialOffersModel.CurrentOffer;
            if (offer != null) {
                // The bonus text is built once from offer.BonusPremium; the countdown text is
                // filled only by later OnTick calls.
                BonusPercentTxt.text = global::Core.Localization.Localize.Text("primeTime_shop_bonus", new System.Collections.Hashtable { { "{VALUE}", offer.BonusPremium }, { "{COLOR1}", "<color=#FFBF50FF>" } });
                offer.OnTick += OnSpecialOfferTimeUpdated;
                offer.OnEnd += OnSpecialOfferEnd;
            } else {
                PrimeTimeBanner.SetActive(false);
            }

            LoadShopAssets();
            DataProviders.Things.Get<Advisor.AdviserManager>().Trigger(Advisor.Enums.EAdvisorTrigger.Shop, null);

            trackingManager = DataProviders.Things.Get<ElroRia.Hellraiser.Tracking.TrackingManager>();
            // Sends the click source and the Unix time that were recorded when the ShopDialogVO
            // was created.
            trackingManager.TrackGamePaymentShopClick(Properties.ClickSourceID, Properties.ClickTimeInSeconds);

            shouldTrackShopTabChanges = false;
        }

        /// <summary>
        /// Detaches from the ended offer, hides the banner and requests the shop items again, so
        /// OnShopCategoriesChanged rebuilds the strip. When the -1 category is showing, it is
        /// stored as InitialCategory first, so the rebuild selects it again.
        /// </summary>
        private void OnSpecialOfferEnd(ASpecialOffer obj)
        {
            obj.OnTick -= OnSpecialOfferTimeUpdated;
            obj.OnEnd -= OnSpecialOfferEnd;
            PrimeTimeBanner.SetActive(false);

            if (_currentCategoryWidget != null && _currentCategoryWidget.CategoryId == -1) {
                Properties.InitialCategory = _currentCategoryWidget.CategoryId;
            }

            ShopModel.RequestShopItems();
        }


        /// <summary>
        /// Listeners are removed before the pooled views are returned. The offer handlers are
        /// detached from whichever offer is current at destroy time.
        /// </summary>
        protected override void OnDestroy()
        {
            GeneralCallbacks.BuyShopItemSuccessCallback.RemoveListener(OnShopPurchaseComplete);
            GeneralCallbacks.BuyShopItemFailureCallback.RemoveListener(OnShopPurchaseFailure);
            GeneralCallbacks.ShopRequestCategoryChange.RemoveListener(OnShopRequestCategoryChange);

            ShopModel.OnShopProductsChanged.RemoveListener(OnShopCategoriesChanged);
            ShopModel.OnPaymentProductsLoaded.RemoveListener(OnPaymentProductsLoaded);
            ShopModel.OnCategoryProductsLoaded.RemoveListener(OnCategoryProductsLoaded);

            ClearCategories();
            ClearItems();

            // Prime Time
            PrimeTime offer = SpecialOffersModel.CurrentOffer;
            if (offer != null)
            {
                offer.OnTick -= OnSpecialOfferTimeUpdated;
                offer.OnEnd -= OnSpecialOfferEnd;
            }

            base.OnDestroy();
        }

        /// <summary>
        /// Paired with OnDisable under the same "SHOP_DIALOG" key, so each visible period is
        /// measured separately.
        /// </summary>
        private void OnEnable()
        {
            DataProviders.Things.Get<Tracking.TrackingManager>().StartPerformanceTracking("SHOP_DIALOG");
        }

        private void OnDisable()
        {
            DataProviders.Things.Get<Tracking.TrackingManager>().StopPerformanceTracking("SHOP_DIALOG");
        }

        private void ClearCategories()
        {
            // Removing from the end avoids shifting the list on each RemoveAt.
            while (listShopCategoryViews.Count > 0)
            {
                int lastIndex = listShopCategoryViews.Count - 1;

                PoolModel.Return(categoryItemPrefabName, listShopCategoryViews[lastIndex].gameObject);
                listShopCategoryViews.RemoveAt(lastIndex);
            }

            _currentCategoryWidget = null;
        }

        private void ClearItems()
        {
            // Each view supplies its own pool key through GetPrefabName, so regular items and the
            // web shop button return to their own pools.
            while (listShopItemViews.Count > 0)
            {
                int lastIndex = listShopItemViews.Count - 1;

                listShopItemViews[lastIndex].Reset();
                PoolModel.Return(listShopItemViews[lastIndex].GetPrefabName(), listShopItemViews[lastIndex].GetGameObject());

                listShopItemViews.RemoveAt(lastIndex);
            }
        }

        /// <summary>
        /// Picks the tab to show after a rebuild: InitialCategory first, then -1, then the first
        /// widget. For example, with the default InitialCategory 0 and no category 0, the -1 tab is
        /// chosen if it exists. This assumes at least one category exists.
        /// </summary>
        private void OnShopCategoriesChanged()
        {
            UpdateCategories();

            ShopCategoryWidget firstActiveCategory = GetCategoryViewByID(Properties.InitialCategory);
            // Unity's bool conversion is false for null and for destroyed objects.
            if (!firstActiveCategory)
            {
                firstActiveCategory = GetCategoryViewByID(-1);
            }

            if (!firstActiveCategory)
            {
                firstActiveCategory = listShopCategoryViews[0];
            }

            SetCurrentCategory(firstActiveCategory);
        }

        private void OnPaymentProductsLoaded()
        {
            isPaymentProductsLoaded = true;
            TrackEndOfOpen();
        }

        private void OnCategoryProductsLoaded()
        {
            isCategoryProductsLoaded = true;
            TrackEndOfOpen();
        }

        private void TrackEndOfOpen()
        {
            if (isPaymentProductsLoaded && isCategoryProductsLoaded)
            {
                TrackReady();
            }
        }

        /// <summary>
        /// Linear search that returns the first widget with a matching id, or null.
        /// </summary>
        public ShopCategoryWidget GetCategoryViewByID(int pCategoryID)
        {
            for (int i = 0; i < listShopCategoryViews.Count; i++)
            {
                if (listShopCategoryViews[i].CategoryId == pCategoryID)
                {
                    return listShopCategoryViews[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Widgets are created in ShopModel.orderedCategoryIds order. Init must run before
        /// ConfigItem, because ConfigItem loads the icon through the asset bundle model.
        /// </summary>
        private void UpdateCategories()
        {
            ClearCategories();

            for (int i = 0; i < ShopModel.orderedCategoryIds.Count; i++)
            {
                int categoryId = ShopModel.orderedCategoryIds[i];

                var categoryGameObject = PoolModel.Get(categoryItemPrefabName);
                categoryGameObject.transform.SetParent(categoryTransform, false);
                categoryGameObject.transform.localScale = Vector3.one;
                var categoryWidget = categoryGameObject.GetComponent<ShopCategoryWidget>();

                categoryWidget.Init(AssetBundleModel);
                // SetCurrentCategory is passed in as the click callback, so tapping a tab comes
                // back into this dialog.
                categoryWidget.ConfigItem(categoryId, SetCurrentCategory);
                categoryWidget.SetSelected(false);

                listShopCategoryViews.Add(categoryWidget);
            }
        }

        /// <summary>
        /// Also used as the tab click callback. It returns early for null or for the already
        /// selected widget. Otherwise it deselects the old tab, selects the new one, updates the
        /// currency bar, tracks the click (except on the first call) and replaces the item views.
        /// </summary>
        public void SetCurrentCategory(ShopCategoryWidget categoryWidget)
        {
            bool isDifferentCategory = (_currentCategoryWidget != categoryWidget);
            if (!isDifferentCategory || categoryWidget == null)
            {
                return;
            }

            if (_currentCategoryWidget)
            {
                _currentCategoryWidget.SetSelected(false);
            }

            _currentCategoryWidget = categoryWidget;
            categoryWidget.SetSelected(true);

            // 상점 카테고리 별 자원 종류 차이
            UpdateCurrencies(categoryWidget.CategoryId);

            if (shouldTrackShopTabChanges)
            {
                trackingManager.TrackShopClick(_currentCategoryWidget.CategoryId);
            }

            shouldTrackShopTabChanges = true;

            // Items are looked up by category id and fully replace the previous views.
            var categoryItems = ShopModel.GetCategoryItems(_currentCategoryWidget.CategoryId);
            UpdateItemViews(categoryItems);
        }

        /// <summary>
        /// On success, shop items are requested; on failure, an error popup offers a retry (this
        /// method again) or closing the dialog. The promise is also dispatched on
        /// ShopLoadingStartCallback so listeners can follow the download.
        /// </summary>
        private void LoadShopAssets()
        {
            var promise = AssetBundleModel.DownloadAssets(new string[] { "shop_icons", "shop_icons_gps" });
            promise.Then(OnAssetsLoaded);
            promise.Fail(OnAssetsFailed);

            GeneralCallbacks.ShopLoadingStartCallback.Dispatch(promise);
        }

        private void OnAssetsLoaded()

        {
            ShopModel.RequestShopItems();
        }

        private void OnAssetsFailed(Exception ex)
        {
            SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.UI, "Failed to load asset bundles at Shop! Exception is\n" + ex);

            // Show error popup
            UiManager.Show(UiElementNames.ERROR_POPUP,
                new ErrorDialog.ErrorPopupVO(-18, OnDownloadErrorOk, OnDownloadErrorCancel));
        }

        // Reaction to the asset bundle download error:
        // cancel, i.e., close the shop
        private void OnDownloadErrorCancel()
        {
            Close();
        }

        // Reaction to the asset bundle download error:
        // Ok, i.e., retry downloading asset bundles
        private void OnDownloadErrorOk()
        {
            LoadShopAssets();
        }

        /// <summary>
        /// After ClearItems the list is empty, so the loop creates one view per package. The width
        /// is count × (cell width + horizontal spacing): 4 items with 200-wide cells and 10 spacing
        /// give 840. A null package list leaves no views and width 0.
        /// </summary>
        private void UpdateItemViews(List<global::Core.Payment.IGamePaymentPackage> packages)
        {
            ClearItems();

            if (packages != null)
            {
                for (int i = listShopItemViews.Count; i < packages.Count; i++)
                {
                    var shopItemGameObject = PoolModel.Get(itemPrefabName);
                    var shopItemWidget = shopItemGameObject.GetComponent<IShopItemWidgetItemView>();

                    InitShopItemView(shopItemWidget, packages[i]);
                    listShopItemViews.Add(shopItemWidget);
                }
            }

            float width = listShopItemViews.Count * (gridLayoutGroup.cellSize.x + gridLayoutGroup.spacing.x);
            ((RectTransform)contentTransform).sizeDelta = new Vector2(width, gridLayoutGroup.cellSize.y);
        }

        private void InitShopItemView(IShopItemWidgetItemView itemWidget, global::Core.Payment.IGamePaymentPackage item)
        {
            // The view is named "prefab|productId", while its pool key stays the plain prefab
            // name.
            var poolName = $"{itemPrefabName}|{item.ProductIdentifier}";
            itemWidget.Init(AssetBundleModel, PoolModel, poolName, itemPrefabName, contentTransform);
            itemWidget.ConfigItem(item, PurchaseItem, LootGatchaBalancingModel);
        }

        // called by the UI, s. ShopItemWidget
        internal void PurchaseItem(global::Core.Payment.IGamePaymentPackage item)
        {
            // Items with HellraiserShopData go through a confirmation popup and a server command.
            // All others are bought through ShopModel.RequestPurchaseProduct.
            var shopData = item.ShopData as HellraiserShopData;
            if (shopData != null)
            {
                var currency = shopData.currency;
                var popupVo = new ErrorDialog.ShopPurchaseConfirmationPopupVO(item.ProductIdentifier, currency, OnShopPurchaseConfirmed);
                UiManager.Show(UiElementNames.SHOP_PURCHASE_CONFIRMATION_POPUP, popupVo);
            }
            else
            {
                ShopModel.RequestPurchaseProduct(item);
            }
        }

        /// <summary>
        /// Sends the buy request with the item id and expected amount; the outcome arrives through
        /// BuyShopItemSuccessCallback or BuyShopItemFailureCallback.
        /// </summary>
        private void OnShopPurchaseConfirmed(string pItemId, Account.VOs.Currency pCurrency, Account.VOs.Currency pExpectedAmount)
        {
            var request = Shop.Net.Commands.BuyShopItemServerCommand.CreateRequest(pItemId, pExpectedAmount);
            SendProtoNetMessageSignal.Dispatch(request);
        }

        private void OnShopPurchaseComplete(RewardSystem.VOs.RewardViewVO rewardVO)
        {
            UiManager.Show(UiElementNames.REWARD_POPUP,
                new RewardDialog.RewardPopupVO(rewardVO));
        }

        private void OnShopPurchaseFailure(int pError)
        {
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorDialog.ErrorPopupVO(pError));
        }

        /// <summary>
        /// The confirmation popup is closed first; an unknown category id leaves the selection
        /// unchanged.
        /// </summary>
        private void OnShopRequestCategoryChange(int categoryID)
        {
            UiManager.Close(UiElementNames.SHOP_PURCHASE_CONFIRMATION_POPUP);

            ShopCategoryWidget categoryWidget = GetCategoryViewByID(categoryID);
            if (categoryWidget == null)
            {
                return;
            }

            SetCurrentCategory(categoryWidget);
        }

        private void OnSpecialOfferTimeUpdated(ASpecialOffer offer, int timeLeft)
        {
            // timeLeft is formatted through LocalizeHelper.Duration before it is inserted into the
            // text.
            OfferEndsInText.text = global::Core.Localization.Localize.Text("primeTime_shop_offerEnds", new System.Collections.Hashtable { 
                { "{TIME}", Localization.Helpers.LocalizeHelper.Duration(timeLeft) } 
            });
        }

        private void RequestWebGLShopInfo()
        {
            // These listeners act once: WebGLShopRequestOnCallEnded removes both on either
            // outcome.
            GeneralCallbacks.OnGetCashHashSuccessCallback.AddListener(OnWebGLShopInfoSuccessful);
            GeneralCallbacks.OnGetCashHashErrorCallback.AddListener(OnWebGLShopInfoError);
            var request = Shop.Net.Commands.GameCoreGetCashHashCommand.CreateRequest();
            SendProtoNetMessageSignal.Dispatch(request);
        }

        private void OnWebGLShopInfoError(uint pErrorCode)
        {
            WebGLShopRequestOnCallEnded();
            UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorDialog.ErrorPopupVO((int)pErrorCode));
        }

        private void OnWebGLShopInfoSuccessful(string pHash)
        {
            WebGLShopRequestOnCallEnded();
            // The hash is stored with the current language before the item list is replaced by the
            // web shop button.
            ShopModel.SetCashHash(pHash, LocaModel.CurrentLanguage);
            UpdateItemViewsForWebShop();
        }

        /// <summary>
        /// Shared by the success and error paths; it detaches both listeners and closes the busy
        /// blocker.
        /// </summary>
        private void WebGLShopRequestOnCallEnded()
        {
            GeneralCallbacks.OnGetCashHashSuccessCallback.RemoveListener(OnWebGLShopInfoSuccessful);
            GeneralCallbacks.OnGetCashHashErrorCallback.RemoveListener(OnWebGLShopInfoError);
            UIManager.Close(UiElementNames.BUSY_BLOCKER);
        }

        /// <summary>
        /// Replaces the item list with a single web shop button, so the width formula reduces to
        /// one cell plus spacing.
        /// </summary>
        private void UpdateItemViewsForWebShop()
        {
            ClearItems();
            var shopItemGameObject = PoolModel.Get(webShopButtonPrefabName);
            var shopItemWidget = shopItemGameObject.GetComponent<IShopItemWidgetItemView>();

            InitShopItemViewForWebShop(shopItemWidget);
            listShopItemViews.Add(shopItemWidget);

            float width = listShopItemViews.Count * (gridLayoutGroup.cellSize.x + gridLayoutGroup.spacing.x);
            ((RectTransform)contentTransform).sizeDelta = new Vector2(width, gridLayoutGroup.cellSize.y);
        }

        private void InitShopItemViewForWebShop(IShopItemWidgetItemView itemWidget)
        {
            // The name and the pool key are both the web shop prefab name. ConfigItem receives
            // nulls, which the button ignores.
            itemWidget.Init(AssetBundleModel, PoolModel, webShopButtonPrefabName, webShopButtonPrefabName, contentTransform);
            itemWidget.ConfigItem(null, null, null);
        }


		#region "NFT shp tab +αend"
		public void GoToTab(int shopCategory)
        {
            // 아이템메장 NFT 로 진입시
            ShopCategoryWidget categoryWidget = GetCategoryViewByID(shopCategory);
            // An unknown id yields null, which SetCurrentCategory ignores.
            SetCurrentCategory(categoryWidget);
        }

        /**
         * <summary>
         * 각 카테고리 별 메인 자원을 표시
         * </summary>
        */
        private void UpdateCurrencies(int categoryId)
        {
            // The -1 category shows GOLD, RED_GEM and HC1; every other category shows MAIN, GOLD
            // and RED_GEM. The same list replaces BarDisplayInformation.CurrencyIdsToDisplay and
            // is passed to ShowCurrencies.
            List<int> listCurruncies = new List<int>();

            // -1 : NFT 카테고리
            if (categoryId == -1)
            {
                listCurruncies.Add((int)Account.VOs.Currency.EType.GOLD);
                listCurruncies.Add((int)Account.VOs.Currency.EType.RED_GEM);
                listCurruncies.Add((int)Account.VOs.Currency.EType.HC1);
            }
            // 그 외
            else
            {
                listCurruncies.Add((int)Account.VOs.Currency.EType.MAIN);
                listCurruncies.Add((int)Account.VOs.Currency.EType.GOLD);
                listCurruncies.Add((int)Account.VOs.Currency.EType.RED_GEM);
            }

            BarDisplayInformation.CurrencyIdsToDisplay.Clear();
            BarDisplayInformation.CurrencyIdsToDisplay.AddRange(listCurruncies);

            UiManager.ShowCurrencies(listCurruncies);
        }

		#endregion
	}
}
