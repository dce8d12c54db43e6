using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog
{
    /// <summary>
    /// One category of the help book menu. Its items stand for consecutive help panels starting at
    /// firstPanel (EHelpPanel numbers each category from its hundred), so item i is firstPanel + i.
    /// </summary>
    public class HelpBookMenuCategory : MonoBehaviour
    {
        [SerializeField]
        private EHelpPanel firstPanel;

        [SerializeField]
        private HelpBookMenuItemVO[] items;

        private HelpDialog helpDialog;

        /// <summary>
        /// The category holding pPanelType shows that item in the dialog.
        /// </summary>
        public void SetInfo(HelpDialog pHelpDialog, EHelpPanel pPanelType)
        {
            helpDialog = pHelpDialog;
            int index = (int)pPanelType - (int)firstPanel;
            if (index >= 0 && index < items.Length)
            {
                OnItemClick(index);
            }
        }

        /// <summary>
        /// Called by the item buttons of the category with their index.
        /// </summary>
        public void OnItemClick(int pIndex)
        {
            helpDialog.ShowItem(items[pIndex]);
        }
    }
}
