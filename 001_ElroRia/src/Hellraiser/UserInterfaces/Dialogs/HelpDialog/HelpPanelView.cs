/*
 * A serializable data holder for two text IDs, a path and the toggle button linked to them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog
{
    [System.Serializable]
    public class HelpPanelView
    {
        public string textID;
        public string descriptionTextID;
        public string Path;
        public Toggle ToggleButton;
    }
}
