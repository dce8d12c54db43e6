using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Counter of one resource in a bar or header; a click opens the shop.
    /// </summary>
    public class BaseResourceWidget : Widget
    {
        protected UIManager _uiManager;

        /// <summary>
        /// Opens the shop with the click source for tracking, unless it is already open.
        /// </summary>
        protected void OnShopOpenClick(int pClickSourceID)
        {
            if (!_uiManager.IsVisible(UiElementNames.SHOP_DIALOG))
            {
                _uiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(pClickSourceID));
            }
        }
    }
}
