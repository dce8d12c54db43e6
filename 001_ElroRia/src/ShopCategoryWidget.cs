/*
 * Shows one shop category tab. ConfigItem stores the id, sets the localized name and loads the
 * icon from the "shop_shared" bundle through the model given to Init, so Init must run first.
 * SetSelected switches the icon tint and a highlight object. OpenCategory invokes the stored
 * callback with the widget itself, which the dialog uses to switch category.
 */
using Core.Localization;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopCategoryWidget : View
{
    [SerializeField] private Text itemNameText;
    [SerializeField] private Image categoryIcon;
    [SerializeField] private GameObject selectedImage;

    private AssetBundleModel assetBundleModel;
    private Action<ShopCategoryWidget> callbackAction;

    public int CategoryId { get; private set; }

    public void Init(AssetBundleModel pAssetBundleModel)
    {
        assetBundleModel = pAssetBundleModel;
    }

    public void ConfigItem(int categoryId, Action<ShopCategoryWidget> callbackChangeCategory)
    {
        CategoryId = categoryId;

        // The localization key is built from the id; for example, id 3 gives
        // "shopDialog_category_3_name".
        string categoryName = Localize.Text("shopDialog_category_" + categoryId + "_name");
        itemNameText.text = categoryName;
        callbackAction = callbackChangeCategory;

        string categoryPath = ResourcePathGenerator.GetShopCategoryIconPath(categoryId);
        categoryIcon.sprite = assetBundleModel.Get<Sprite>(categoryPath, "shop_shared");
        // Sizes the icon to the loaded sprite's native pixel size.
        categoryIcon.SetNativeSize();
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            categoryIcon.color = new Color(196 / 255f, 240 / 255f, 1f);
            selectedImage.SetActive(true);
        }
        else
        {
            categoryIcon.color = new Color(1, 220 / 255f, 202 / 255f);
            selectedImage.SetActive(false);
        }
    }

    public void OpenCategory()
    {
        if (callbackAction != null)
        {
            callbackAction(this);
        }
    }

    protected override void OnDestroy()
    {
        // Drops the callback so that a destroyed widget no longer holds the dialog's handler.
        callbackAction = null;

        base.OnDestroy();
    }
}
