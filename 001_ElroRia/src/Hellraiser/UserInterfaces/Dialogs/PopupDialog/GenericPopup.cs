/*
 * Shows a confirmation popup built from GenericPopupVO: the title in the header widget, an
 * optional description, and OK and Cancel buttons. The buttons show the given texts or localized
 * defaults. A button whose callback is null has its parent container hidden. Either click closes
 * the popup first and then runs its callback, and the back action behaves like Cancel.
 */
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using ElroRia.RockyCore.UserInterfaces.Views;
using Core.Localization;
using ElroRia.Hellraiser.UserInterfaces.Common;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog
{
    public class GenericPopup : AViewController<GenericPopupVO>
    {
        [SerializeField]
        private TextMeshProUGUI descriptionField;

        private UIButton cancelButton;
        private UIButton okButton;

        public override void Initialize()
        {
            base.Initialize();

            this.GetWidgetInstance<HeaderWidget>().Initialize(Properties.TitleText);

            // The description field is optional in the prefab; without it the description text is
            // not shown.
            if (descriptionField != null)
            {
                descriptionField.text = Properties.DescriptionText;
            }

            okButton = GetButtonByContainerName("OkButton");
            okButton.onClick.AddListener(OnOkButtonClicked);

            cancelButton = GetButtonByContainerName("CancelButton");
            cancelButton.onClick.AddListener(OnCancelButtonClicked);

            if (string.IsNullOrEmpty(Properties.OkText))
            {
                okButton.text = Localize.Text("basic_dialog_ok");
            }
            else
            {
                okButton.text = Properties.OkText;
            }
            
            if (string.IsNullOrEmpty(Properties.CancelText))
            {
                cancelButton.text = Localize.Text("basic_dialog_cancel");
            }
            else
            {
                cancelButton.text = Properties.CancelText;
            }

            if (Properties.OnOkButton == null)
            {
                // Hides the button's parent container rather than only the button itself.
                okButton.transform.parent.gameObject.SetActive(false);
            }
            if (Properties.OnCancelButton == null)
            {
                cancelButton.transform.parent.gameObject.SetActive(false);
            }
        }

        public void OnOkButtonClicked()
        {
            Close();
            if (Properties.OnOkButton != null)
            {
                Properties.OnOkButton();
            }
        }

        public void OnCancelButtonClicked()
        {
            Close();
            if (Properties.OnCancelButton != null)
            {
                Properties.OnCancelButton();
            }
        }

        /// <summary>
        /// With no cancel callback, back still closes the popup; only the callback is skipped.
        /// </summary>
        public override void OnBackClick()
        {
            OnCancelButtonClicked();
        }
    }
}
