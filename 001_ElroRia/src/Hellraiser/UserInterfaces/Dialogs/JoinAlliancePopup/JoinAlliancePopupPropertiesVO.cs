/*
 * Holds the optional action that JoinAlliancePopup runs after its OK button has closed it.
 */
using System;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.JoinAlliancePopup
{
    public class JoinAlliancePopupPropertiesVO : IViewPropertiesVO
    {
        public JoinAlliancePopupPropertiesVO(Action pOnConfirmButtonClicked = null)
        {
            OnConfirmClicked = pOnConfirmButtonClicked;
        }

        public Action OnConfirmClicked { get; private set; }
    }
}
