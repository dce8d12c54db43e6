/*
 * Immutable settings for GenericPopup, all fixed by the constructor.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog
{
    public class GenericPopupVO : IViewPropertiesVO
    {
        /// <summary>
        /// A null onOkButton or onCancelButton hides that button, and an empty okText or cancelText
        /// makes GenericPopup use its localized default label.
        /// </summary>
        public GenericPopupVO(string title, string description, Action onOkButton, Action onCancelButton = null,string okText="",string cancelText = "")
        {
            TitleText = title;
            DescriptionText = description;
            OnOkButton = onOkButton;
            OnCancelButton = onCancelButton;
            OkText = okText;
            CancelText = cancelText;
        }

        public string TitleText { get; private set; }

        public string DescriptionText { get; private set; }

        public Action OnOkButton { get; private set; }
        public Action OnCancelButton { get; private set; }

        public string OkText { get; private set; }
        public string CancelText { get; private set; }
    }
}
