/*
 * Shows the login dialog, in which a guest either registers an email account on the server or
 * signs in with existing credentials, and can pick a language. Initialize connects the email
 * widget to OnCreateAccountRequested and OnLoginRequested and the language widget to
 * OnLanguageChanged. It also builds the legal text, whose embedded link IDs
 * DetermineAndOpenPrivacyLink resolves later. Registration subscribes to the success and fail
 * callbacks for each request and unsubscribes both on whichever answer arrives. Successful
 * registration and login each close the popup and report back through the two actions in
 * LoginPopupVO, and Close removes the language listeners added in Initialize.
 */
using System;
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Settings;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Events;
using UnityEngine.UI;
using WebGL.Plugins.UI;
using Debug = UnityEngine.Debug;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class LoginPopup : AViewController<LoginPopupVO>
    {
        /// <summary>
        /// Pressing this button only opens a page when the pointer is over one of the links in
        /// TermsAndConditionsText.
        /// </summary>
        [SerializeField]
        private OpenInNewTabButton TermsAndConditionsButton;

        [SerializeField] private TextMeshProUGUI TermsAndConditionsText;

        /// <summary>
        /// This name is sent on registration and saved on login. Because todayNow is static, its
        /// timestamp is taken once when the type is first initialized, so every instance in the
        /// same run gets the same suffix. The FFFFFF format drops trailing zero fractional digits.
        /// </summary>
        private readonly string defaultName = "NewGuest_" + todayNow;
        private static string todayNow = DateTime.UtcNow.ToString("yyyy.MM.dd.HH.mm.ss.FFFFFF");

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountData { get; set; }

        [Inject]
        public LocaModel LocaModel { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public LoginWithFacebookSignal LoginWithFacebookSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccountSignal { get; set; }

        private EmailLoginWidget _emailLoginWidget;
        private LanguageSelectionWidget _languageSelectionWidget;

        public override void Initialize()
        {
            // The email widget receives the two request handlers below as its create and login
            // callbacks.
            _emailLoginWidget = GetWidgetInstance<EmailLoginWidget>();
            _emailLoginWidget.Initialize(UiManager, AccountData, AccountCallbacks, SendServerMessageSignal,
                OnCreateAccountRequested, OnLoginRequested);
            _emailLoginWidget.InitializeForFacebook(LoginWithFacebookSignal);

            _languageSelectionWidget = GetWidgetInstance<LanguageSelectionWidget>();
            _languageSelectionWidget.Initialize(LocaModel, AssetBundleModel);
            _languageSelectionWidget.OnLanguageChanged += OnLanguageChanged;

            // OnLanguageReady refreshes the email widget's texts when this callback fires, and
            // Close removes the listener again.
            GeneralCallbacks.LanguageUpdatedCallback.AddListener(OnLanguageReady);

            var replacements = new Hashtable();

            // Each placeholder becomes a TextMeshPro rich-text link. The link IDs "terms" and
            // "privacy" must stay equal to the cases in DetermineAndOpenPrivacyLink, or clicking
            // that text does nothing.
            replacements.Add("{Terms}",
                "<#0000FF><b><u><link=\"terms\">" + Localize.Text("legal_terms_link") +
                "</link></b></u></color>");
            replacements.Add("{Privacy}",
                "<#0000FF><b><u><link=\"privacy\">" + Localize.Text("legal_privacy_link") +
                "</link></b></u></color>");


            TermsAndConditionsText.text = Localize.Text("legal_terms_complete", replacements);
            TermsAndConditionsButton.OnPress.AddListener(DetermineAndOpenPrivacyLink);
        }

        public override void Close()
        {
            // These guards let Close run without error when Initialize has not assigned the widget
            // or injection has not set the callbacks.
            if (_languageSelectionWidget != null)
            {
                _languageSelectionWidget.OnLanguageChanged -= OnLanguageChanged;
            }

            if (GeneralCallbacks != null)
            {
                GeneralCallbacks.LanguageUpdatedCallback.RemoveListener(OnLanguageReady);
            }
            base.Close();
        }

        private void OnCreateAccountRequested(string pEmail, string pPassword)
        {
            // Listeners are attached for each request, and both handlers below detach both of
            // them, so only the first answer is processed.
            AccountCallbacks.RegisterAccountSuccessCallback.AddListener(OnRegisterAccountSuccess);
            AccountCallbacks.RegisterAccountFailCallback.AddListener(OnRegisterAccountFail);
            // Registers with the shared default name, the given email and password, and the
            // current account hash.
            SendServerMessageSignal.Dispatch(
                RegisterAccountServerCommand.CreateRequest(
                    defaultName, pEmail, pPassword, AccountData.AccountDataVo.AccountHash, true));
        }

        private void OnRegisterAccountSuccess()
        {
            AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegisterAccountSuccess);
            AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegisterAccountFail);
            // The popup closes before the caller is notified, so the caller's completion action
            // runs after this popup is gone.
            Close();
            Properties.OnCreationComplete();
        }

        private void OnRegisterAccountFail(int error)
        {
            AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegisterAccountSuccess);
            AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegisterAccountFail);
            // The raw int is cast to ErrorCodes so the widget can show the matching failure, and
            // the popup stays open for another attempt.
            _emailLoginWidget.OnCreateAccountFailed((ErrorCodes) error);
        }

        private void OnLoginRequested(string pEmail, string pPassword)
        {
            // No server call is made here. The credentials are saved together with the default
            // name and the existing account hash, and then the caller is told the account data was
            // restored.
            Close();
            SaveAccountSignal.Dispatch(new AccountDataVO(
                pEmail, pPassword, defaultName, AccountData.AccountDataVo.AccountHash, false, false));

            Properties.OnAccountDataRestored();
        }

        private void OnLanguageReady()
        {
            Debug.Log("Language Changed UPDATE FIELDS");
            _emailLoginWidget.RefreshTextFields();
        }

        private void OnLanguageChanged(string langcode)
        {
            // Stores the code under the AccountLanguage preference key and then asks LocaModel to
            // switch. The email widget's texts are refreshed later, in OnLanguageReady.
            DataProviders.Things.Get<IAccountPreferenceModel>()
                .SetString(global::ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.AccountLanguage
                    .ToString(), langcode);
            LocaModel.ChangeLanguage(langcode);
        }
        
        private void DetermineAndOpenPrivacyLink()
        {
            // Is the mouse over a link?
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(TermsAndConditionsText, Input.mousePosition, UiManager.UICamera);
 
            if (linkIndex > -1)
            {
                // Acquire the Link Info
                TMP_LinkInfo linkInfo = TermsAndConditionsText.textInfo.linkInfo[ linkIndex ];

                // Link IDs other than these two fall through without opening anything.
                switch( linkInfo.GetLinkID()  )
                {
                    case "terms":
                        // The page language comes from the device's system language converted to
                        // ISO, not from the language chosen in this popup.
                        OpenURLNewTab(LanguageCodeConverters.ISOToTermsOfUse(LanguageCodeConverters.UnityToISO(Application.systemLanguage)));
                        break;
                    case "privacy":
                        OpenURLNewTab(LanguageCodeConverters.ISOToPrivacyPolicy(LanguageCodeConverters.UnityToISO(Application.systemLanguage)));
                        break;
                }
            }
        }

        /// <summary>
        /// Passes the URL straight to Application.OpenURL.
        /// </summary>
        private void OpenURLNewTab(string pURL)
        {
            Application.OpenURL(pURL);
        }
    }

    /// <summary>
    /// Carries the two actions LoginPopup calls: OnCreationComplete after a successful registration
    /// and OnAccountDataRestored after a login. PreviousView has a public setter.
    /// </summary>
    public class LoginPopupVO : IViewPropertiesVO
    {
        public LoginPopupVO(Action pOnCreationComplete, Action pOnAccountDataRestored)
        {
            OnCreationComplete = pOnCreationComplete;
            OnAccountDataRestored = pOnAccountDataRestored;
        }

        public Action OnCreationComplete { get; private set; }

        public Action OnAccountDataRestored { get; private set; }
        public IViewController PreviousView { get; set; }
    }
}
