using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Base of the options (settings) popup.
    /// </summary>
    public class BaseOptionsPopup : AViewController
    {
    }
}
