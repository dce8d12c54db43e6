using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Popup that sets up its texts and buttons in InitPopupView, which runs once the view is
    /// injected, so on the first Show and after the properties are set.
    /// </summary>
    public class BaseConfirmationPopup : AViewController
    {
        public override void Initialize()
        {
            base.Initialize();
            InitPopupView();
        }

        public virtual void InitPopupView()
        {
        }
    }
}
