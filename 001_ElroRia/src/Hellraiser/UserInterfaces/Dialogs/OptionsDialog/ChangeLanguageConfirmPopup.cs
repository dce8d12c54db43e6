/*
 * Confirmation popup for a language change: it shows a title, a description and OK/Cancel buttons.
 * OK hands the chosen language code back to the caller and closes. Cancel closes without calling
 * back. The VO carries the callback and the code.
 */
using Core.Localization;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class ChangeLanguageConfirmPopup : BaseConfirmationPopup<ChangeLanguageConfirmPopupVO>
    {
        #region Variabkes

        [SerializeField] private TextMeshProUGUI txtDescription;

        #endregion

        #region Methods

        /// <summary>
        /// Base setup runs first, then the header, description and button listeners are applied on
        /// top of it.
        /// </summary>
        public override void InitPopupView()
        {
            base.InitPopupView();

            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("languageConfirmation_dialog_title"));
            txtDescription.text = Localize.Text("languageConfirmation_dialog_description");
       
            var okButton = GetButtonByContainerName("OkButton");
            okButton.onClick.AddListener(OnConfirmClick);
            okButton.text = Localize.Text("basic_dialog_ok");
            
            var cancelButton = GetButtonByContainerName("CancelButton");
            cancelButton.onClick.AddListener(Close);
            cancelButton.text = Localize.Text("basic_dialog_cancel");
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Passes the code stored in the VO, not the current language, and closes even when no
        /// callback was given.
        /// </summary>
        public void OnConfirmClick()
        {
            if (Properties.OnConfirmCallback != null)
            {
                Properties.OnConfirmCallback(Properties.LanguageCode);
            }

            Close();
        }

        #endregion
    }

    #region View Propeties

    /// <summary>
    /// Constructor takes the callback first and the code second; both are fixed after construction.
    /// </summary>
    public class ChangeLanguageConfirmPopupVO : IViewPropertiesVO
    {
        public ChangeLanguageConfirmPopupVO(Action<string> onConfirm, string langCode) 
        {
            OnConfirmCallback = onConfirm;
            LanguageCode = langCode;

        }

        public Action<string> OnConfirmCallback { get; private set; }
        public string LanguageCode { get; private set;}
    }

    #endregion
}
