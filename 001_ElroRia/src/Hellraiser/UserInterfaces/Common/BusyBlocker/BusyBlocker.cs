using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Common.BusyBlocker
{
    /// <summary>
    /// The busy blocker (UiElementNames.BUSY_BLOCKER): covers the screen while the client waits for a
    /// reply; its properties carry the text it shows.
    /// </summary>
    public class BusyBlocker : AViewController<BusyBlockerPopupVO>
    {
    }
}
