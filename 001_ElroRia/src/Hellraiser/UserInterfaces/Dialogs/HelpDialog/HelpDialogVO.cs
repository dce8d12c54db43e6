/*
 * Carries the help panel type that HelpDialog.Initialize passes to each of its menu categories.
 */
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog
{
    public class HelpDialogVO : IViewPropertiesVO
    {
        public HelpDialogVO(EHelpPanel panelType)
        {
            PanelType = panelType;
        }

        public EHelpPanel PanelType { get; private set; }
    }

}
