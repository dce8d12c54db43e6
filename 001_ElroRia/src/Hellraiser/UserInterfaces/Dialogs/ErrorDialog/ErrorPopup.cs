/*
 * Shows an error with a title and description looked up through localization. If a title is
 * missing, it falls back to the generic error title. If that is missing too, the raw text ids and
 * hard-coded English button labels are shown. Initialize sets up the texts and hides the cancel
 * button when there is no cancel action, or both buttons when DisableButtons is set. Each button
 * closes the popup first and then runs its action, and back behaves like cancel.
 */
using ElroRia.Hellraiser.Localization.Constants;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;
using static Core.Localization.Localize;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    public class ErrorPopup : BaseErrorPopup<ErrorPopupVO>
    {
        [SerializeField]
        private Text descriptionField;
        private UIButton okButton;
        private UIButton cancelButton;
        [SerializeField]
        private Transform contentPanel;

        public override void Initialize()
        {
            // The header starts with an empty title and no back handler. The title is set further
            // down, once the localization checks are done.
            GetWidgetInstance<Common.HeaderWidget>().Initialize(string.Empty, null, null, null);
            okButton = GetButtonByContainerName("OkButton");
            cancelButton = GetButtonByContainerName("CancelButton");

            okButton.onClick.AddListener(OnOkButtonClicked);
            cancelButton.onClick.AddListener(OnCancelButtonClicked);

            var titleText = Text(Properties.TitleID);

            // Text returning its own key is the test for a missing translation. For example, an
            // untranslated TitleID "x" comes back as "x".
            if (titleText == Properties.TitleID)
            {
                var genericTitleId = TextIDComposer.GetGenericErrorTitleID();
                var genericTitleText = Text(genericTitleId);
                // The generic title replaces the specific one only if the generic title is itself
                // translated.
                if (genericTitleText != genericTitleId)
                {
                    titleText = genericTitleText;
                }
            }

            // When the title is still equal to its key, neither title was found. The ids are then
            // shown as they are, and the buttons get the literal labels "Ok" and "Cancel".
            if (titleText == Properties.TitleID)
            {
                GetWidgetInstance<Common.HeaderWidget>().UpdateTitle(Properties.TitleID);
                descriptionField.text = Properties.DescriptionID;
                okButton.text = "Ok";
                SetCancelBtnLoca(false);
            }
            else
            {
                GetWidgetInstance<Common.HeaderWidget>().UpdateTitle(titleText);
                descriptionField.text = Text(Properties.DescriptionID);
                okButton.text = Text(Properties.OkButtonTextID);
                SetCancelBtnLoca(true);
            }

            // The button's parent container is hidden, not just the button, so its layout slot
            // disappears as well.
            if (Properties.OnCancelAction == null)
            {
                cancelButton.transform.parent.gameObject.SetActive(false);
            }

            // This hides both containers whatever actions are set, and it runs after the checks
            // above.
            if (Properties.DisableButtons)
            {
                cancelButton.transform.parent.gameObject.SetActive(false);
                okButton.transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// This toggles the cancel button itself, while Initialize toggles its parent. The label is
        /// the localized cancel text, or the literal "Cancel" when localization failed.
        /// </summary>
        private void SetCancelBtnLoca(bool locaAvailable)
        {
            if (Properties.OnCancelAction != null)
            {
                cancelButton.gameObject.SetActive(true);
                cancelButton.text = locaAvailable ? Text("basic_dialog_cancel") : "Cancel";
            }
            else
            {
                cancelButton.gameObject.SetActive(false);
            }
        }

        public void OnOkButtonClicked()
        {
            // The popup closes before the action runs, so the action runs with this popup already
            // closed.
            Close();

            if (Properties.OnOkAction != null)
            {
                Properties.OnOkAction();
            }
        }

        public void OnCancelButtonClicked()
        {
            Close();

            if (Properties.OnCancelAction != null)
            {
                Properties.OnCancelAction();
            }
        }

        public override void OnBackClick()
        {
            // Back is treated as cancel: the popup closes and the cancel action runs if one is
            // set.
            OnCancelButtonClicked();
        }

        public override Transform GetContentPanel()
        {
            return contentPanel;
        }
    }
}
