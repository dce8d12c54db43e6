/*
 * UI layer names, each tagged with a Description attribute holding its text form. Implicit values
 * run from Panels = 0 to Overlay = 7.
 */
using System.ComponentModel;

namespace ElroRia.RockyCore.UserInterfaces.Enums
{
    public enum ELayerName
    {
        [Description("Panels")]
        Panels,

        [Description("Dialogs")]
        Dialogs,

        [Description("StatusBar")]
        StatusBar,
        
        [Description("Popups")]
        Popups,
        
        [Description("Popovers")]
        Popovers,

        [Description("Loading")]
        Loading,

        [Description("Blockers")]
        Blockers,

        [Description("Overlay")]
        Overlay,
        
        /// <summary>
        /// Pinned to int.MaxValue, so it sorts above every implicitly numbered layer.
        /// </summary>
        [Description("Unknown")]
        Unknown = int.MaxValue
    }
}
