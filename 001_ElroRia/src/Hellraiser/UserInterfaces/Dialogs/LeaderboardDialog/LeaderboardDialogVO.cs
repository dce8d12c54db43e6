using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardDialogVO : IViewPropertiesVO
    {
        #region Constructors

        /// <summary>
        /// LeaderboardDialog
        /// When this dialog is opened, you have to supply ELeadboardTab.Infamy, ELeadboardTab.Alliance or ELeadboardTab.AlliancePreviousSeason in the custom
        /// View Properties Object as Dialog opening paramater. The Dialog will open immediately with the corresponding Tab Open.
        /// </summary>
        /// <param name="tabToOpen">ELeadboardTab.Infamy, ELeadboardTab.Alliance or ELeadboardTab.AlliancePreviousSeason</param>
        public LeaderboardDialogVO(ELeadboardTab tabToOpen)
        {
            TabToOpen = tabToOpen;
        }


        #endregion Constructors

        #region Properties
        /// <summary>
        /// Set only in the constructor; the private setter keeps the tab fixed for the dialog's
        /// lifetime. AlliancePreviousSeason also selects previous-season data in the alliance tab.
        /// </summary>
        public ELeadboardTab TabToOpen { get; private set; }

        #endregion Properties
    }
}
