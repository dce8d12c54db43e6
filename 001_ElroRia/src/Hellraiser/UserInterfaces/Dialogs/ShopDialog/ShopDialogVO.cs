/*
 * Holds the shop's open parameters: click source, first category to select (default 0) and the
 * Unix time of creation, all read by the dialog for selection and tracking.
 */
using Core.Localization;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog
{
    public class ShopDialogVO : IViewPropertiesVO
    {
        public ShopDialogVO(int pClickSourceID, int pInitialCategory = 0)
        {
            InitialCategory = pInitialCategory;
            ClickSourceID = pClickSourceID;
            ClickTimeInSeconds = TimeHelper.GetUnixNow();
        }

        public int InitialCategory { get; set; }
        public int ClickSourceID { get; private set; }
        public int ClickTimeInSeconds { get; private set; }
    }
}
