/*
 * Wires up the support tab of the options dialog. Initialize stores the UI manager, the feedback
 * manager and the localization model, fills the version label, finds five buttons by container
 * name, hooks up their handlers and sets their localized labels. The click handlers then use those
 * stored references, so Initialize must run before any button is pressed. The feedback button
 * opens either the feedback popup or a blocked notice, depending on the remaining block time.
 * Privacy policy, terms of use and customer support each open a language-specific URL in a new
 * browser tab, and help replaces the top view with the help dialog.
 */
using Core;
using Core.Localization;
using ElroRia.Hellraiser.FeedbackBox.Model;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.UserInterfaces.Popups.FeedbackBoxPopup;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using WebGL.Plugins.UI;
using UiElementNames = ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    /// <summary>
    /// Support tab in <see cref="OptionsDialogView"/> settings
    /// </summary>
    public class SupportSettingsWidget : TabbedContentWidget
    {
        /// <summary>
        /// Shows the combined client, asset, balancing and server version string; it is filled only
        /// once in Initialize, so later version changes do not reach this label.
        /// </summary>
        [SerializeField] private TMPro.TextMeshProUGUI txtVersion;

        /// <summary>
        /// Send feedback button
        /// </summary>
        private UIButton feedbackButton;

        /// <summary>
        /// Privacy policy link button
        /// </summary>
        private UIButton privacyPoliceButton;

        /// <summary>
        /// Terms of use button
        /// </summary>
        private UIButton termsOfUseButton;

        /// <summary>
        /// Customer support button
        /// </summary>
        private UIButton customerSupportButton;

        /// <summary>
        /// Help button
        /// </summary>
        private UIButton helpBookButton;

        /// <summary>
        /// These three references stay null until Initialize runs, and every click handler below
        /// dereferences at least one of them.
        /// </summary>
        private UIManager _uiManager;
        private FeedbackBoxManager _feedbackBoxManager;
        private LocaModel _locaModel;

        /// <summary>
        /// Initialize support tab 
        /// </summary>
        /// <param name="versionsModel"></param>
        /// <param name="uiManager"></param>
        /// <param name="feedbackBoxManager"></param>
        public void Initialize(VersionsModel versionsModel, UIManager uiManager, FeedbackBoxManager feedbackBoxManager, LocaModel pLocaModel)
        {
            _uiManager = uiManager;
            _feedbackBoxManager = feedbackBoxManager;
            _locaModel = pLocaModel;
            txtVersion.text = versionsModel.GetOptionsDialogVersion();

            // Lookups go by container name, so each string must match a child container in this
            // widget's hierarchy.
            feedbackButton = GetButtonByContainerName("FeedbackButton");
            privacyPoliceButton = GetButtonByContainerName("PrivacyPoliceButton");
            termsOfUseButton = GetButtonByContainerName("TermsOfUseButton");
            customerSupportButton = GetButtonByContainerName("CustomerSupportButton");
            helpBookButton = GetButtonByContainerName("HelpBookButton");

            // Listeners are added without removing any first, so calling Initialize a second time
            // would register each handler again.
            feedbackButton.onClick.AddListener(OnFeedbackBoxClick);
            helpBookButton.onClick.AddListener(OnHelpBookClick);

            // These three links fire through the OpenInNewTabButton component's OnPress event, not
            // the button's onClick; GetOrAddComponent reuses an existing component rather than
            // adding a second one.
            OpenInNewTabButton newTabBtn = privacyPoliceButton.GetOrAddComponent<OpenInNewTabButton>();
            newTabBtn.OnPress.AddListener(OnPrivacyPolicyClickNewTab);

            newTabBtn = termsOfUseButton.GetOrAddComponent<OpenInNewTabButton>();
            newTabBtn.OnPress.AddListener(OnTermsClickNewTab);

            newTabBtn = customerSupportButton.GetOrAddComponent<OpenInNewTabButton>();
            newTabBtn.OnPress.AddListener(OnCustommerSupportClickNewTab);

            {
                // ===============================================================
                // || Set Localization Texts
                // ===============================================================
                feedbackButton.text = Localize.Text("settings_dialog_button_feedbackBox");
                // Labels are localized once here, and nothing in this widget refreshes them if the
                // language changes afterwards.
                privacyPoliceButton.text = Localize.Text("settings_dialog_button_privacyPolicy");
                termsOfUseButton.text = Localize.Text("settings_dialog_button_termsOfUse");
                customerSupportButton.text = Localize.Text("settings_dialog_button_customerSupport");
                helpBookButton.text = Localize.Text("settings_dialog_button_help");
            }
        }

        /// <summary>
        /// Open Feedback box popup
        /// </summary>
        private void OnFeedbackBoxClick()
        {
            // A remaining block time of zero or less means feedback may be sent now: 0 opens the
            // feedback popup, while any positive value shows the blocked notice instead.
            if (_feedbackBoxManager.RemainFeedbackBlockTime <= 0)
            {
                _uiManager.Show(UiElementNames.FEEDBACK_BOX_POPUP, new FeedbackBoxPopupVO(true));
            }
            else
            {
                // The empty delegate gives the generic popup a callback that does nothing.
                _uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(Localize.Text("feedbackBoxBlockPopup_title"), Localize.Text("feedbackBoxBlockPopup_description"), delegate { }));
            }
        }

        /// <summary>
        /// Open Term Of Use In New Tab
        /// </summary>
        public void OnTermsClickNewTab()
        {
            // The language is read at click time, so the link follows the current language even if
            // it changed after Initialize.
            WebGLHelper.OpenURLNewTab(LanguageCodeConverters.ISOToTermsOfUse(_locaModel.CurrentLanguage));
        }

        /// <summary>
        /// Open Privacy Policy New Tab
        /// </summary>
        public void OnPrivacyPolicyClickNewTab()
        {
            // The current language is converted into the privacy policy URL for that language when
            // the button is pressed.
            WebGLHelper.OpenURLNewTab(LanguageCodeConverters.ISOToPrivacyPolicy(_locaModel.CurrentLanguage));
        }

        /// <summary>
        /// Open customer support form in new tab
        /// </summary>
        public void OnCustommerSupportClickNewTab()
        {
            WebGLHelper.OpenURLNewTab(LanguageCodeConverters.ISOToCustommerSupport(_locaModel.CurrentLanguage));
        }

        /// <summary>
        /// Open help book
        /// </summary>
        public void OnHelpBookClick()
        {
            // The top view is read before the help dialog is shown, so the view that gets closed
            // is the one on top at click time, not the help dialog.
            AViewController topView = _uiManager.GetTopView();
            topView.Close();

            _uiManager.Show(UiElementNames.HELP_DIALOG, new HelpDialogVO(EHelpPanel.Introduction_Introduction));
        }
    }
}
