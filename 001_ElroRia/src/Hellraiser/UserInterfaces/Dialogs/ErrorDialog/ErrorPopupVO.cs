/*
 * Describes an error popup: the text ids for its title, description and buttons, and its OK and
 * cancel actions. The string constructors use the given title and description ids. The error-code
 * constructors derive both ids from the code through TextIDComposer. Button ids fall back to the
 * basic OK and cancel keys when they are null or empty. DisableButtons can be set after
 * construction to hide both buttons.
 */
using System;
using ElroRia.Hellraiser.General.Errors;
using ElroRia.Hellraiser.Localization.Constants;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    public class ErrorPopupVO : IViewPropertiesVO
    {
        private readonly int errorCode;
        /// <summary>
        /// Only the string constructors set this to true. It decides which source the TitleID and
        /// DescriptionID getters use.
        /// </summary>
        private readonly bool hasCustomTextIds;
        private readonly string descriptionTextId;
        private readonly string okButtonTextId;
        private readonly string cancelButtonTextId;
        private readonly string titleTextId;

        public ErrorPopupVO(string titleTextId, string descriptionTextId, Action onOkAction = null, Action onCancelAction = null)
        {
            hasCustomTextIds = true;
            this.descriptionTextId = descriptionTextId;
            this.titleTextId = titleTextId;
            OnOkAction = onOkAction;
            OnCancelAction = onCancelAction;
        }

        public ErrorPopupVO(string titleTextId, string descriptionTextId, string okButtonTextId, Action onOkAction = null, Action onCancelAction = null, string cancelButtonTextId = null)
        {
            hasCustomTextIds = true;
            this.descriptionTextId = descriptionTextId;
            this.titleTextId = titleTextId;
            this.okButtonTextId = okButtonTextId;
            this.cancelButtonTextId = cancelButtonTextId;
            OnOkAction = onOkAction;
            OnCancelAction = onCancelAction;
        }

        /// <summary>
        /// On this path hasCustomTextIds stays false and both button ids stay null, so the button
        /// getters return the default keys.
        /// </summary>
        public ErrorPopupVO(int errorID, Action onOkAction = null, Action onCancelAction = null)
        {
            errorCode = errorID;
            OnOkAction = onOkAction;
            OnCancelAction = onCancelAction;
        }

        /// <summary>
        /// The enum is cast to its integer value and handled exactly like a raw error id.
        /// </summary>
        public ErrorPopupVO(ErrorCodes error, Action onOkAction = null, Action onCancelAction = null) : this((int) error, onOkAction, onCancelAction)
        {}

        /// <summary>
        /// CANCEL_RETRY: the generic error title and the general error's description; retry is the OK
        /// button, labelled yes, and cancel is labelled no.
        /// </summary>
        public ErrorPopupVO(ErrorPopupMode mode, Action onRetryAction, Action onCancelAction)
            : this(TextIDComposer.GetGenericErrorTitleID(), TextIDComposer.GetErrorDescriptionID(ClientErrorCodes.GENERAL_ERROR), "general_yes_button", onRetryAction, onCancelAction, "general_no_button")
        {}

        public Action OnOkAction { get; private set; }
        public Action OnCancelAction { get; private set; }

        /// <summary>
        /// With custom ids, the stored id is returned as given, even when it is null. Otherwise the
        /// id comes from the error code; for example, code 42 gives
        /// TextIDComposer.GetErrorTitleID(42).
        /// </summary>
        public string TitleID
        {
            get
            {
                if (hasCustomTextIds)
                {
                    return titleTextId;
                }

                return TextIDComposer.GetErrorTitleID(errorCode);
            }
        }

        public string DescriptionID
        {
            get
            {
                if (hasCustomTextIds)
                {
                    return descriptionTextId;
                }

                return TextIDComposer.GetErrorDescriptionID(errorCode);
            }
        }

        /// <summary>
        /// For example, the mode constructor stores "general_yes_button", which is returned as it
        /// is. The first constructor leaves the id null, so "basic_dialog_ok" is returned instead.
        /// </summary>
        public string OkButtonTextID
        {
            get => !string.IsNullOrEmpty(okButtonTextId) ? okButtonTextId : "basic_dialog_ok";
        }
        
        public string CancelButtonTextID
        {
            get => !string.IsNullOrEmpty(cancelButtonTextId) ? cancelButtonTextId : "basic_dialog_cancel";
        }
        
        /// <summary>
        /// Unlike the other members, this has a public setter. ErrorPopup reads it in Initialize,
        /// so it must be set before the popup initializes.
        /// </summary>
        public bool DisableButtons { get; set; }
    }
}
