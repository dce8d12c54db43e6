/*
 * Runs InitPopupView right after base initialization, so overrides set up texts and buttons with
 * the view initialized and its typed Properties readable.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Typed variant of BaseConfirmationPopup: InitPopupView can read Properties.
    /// </summary>
    public class BaseConfirmationPopup<TProperties> : AViewController<TProperties> where TProperties : IViewPropertiesVO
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
