/*
 * Carries two optional callbacks for a registration confirmation popup; either may be omitted and
 * stays null, and neither can change after construction.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    using System;
    using ElroRia.RockyCore.UserInterfaces.VOs;

    public class RegistrationConfirmationPopupVO : IViewPropertiesVO
    {
        public RegistrationConfirmationPopupVO(Action onOkAction = null, Action onCancelAction = null)
        {
            this.OnOkAction = onOkAction;
            this.OnCancelAction = onCancelAction;
        }

        public Action OnOkAction { get; private set; }

        public Action OnCancelAction { get; private set; }
    }
}
