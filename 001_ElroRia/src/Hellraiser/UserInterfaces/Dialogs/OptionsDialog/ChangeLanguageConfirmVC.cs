/*
 * A second language confirmation popup built on the same VO. It sets up the title and OK/Cancel
 * buttons in Initialize rather than InitPopupView and sets no description text. OK reports the
 * chosen code, while Cancel and back both just close.
 */
using UnityEngine;
using ElroRia.Hellraiser;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
	using global::Core.Localization;
	using global::ElroRia.Hellraiser.UserInterfaces.Common.Components;
	using UserInterfaces.Common;
	using UserInterfaces.Common.Enums.Generated;
	using Net.Generated;
	using Net.VOs;

	//==================================================================================================================

	public class ChangeLanguageConfirmVC : BaseConfirmationPopup<ChangeLanguageConfirmPopupVO>
	{
		public override void Initialize()
        {
			// Base initialization runs before the header and buttons are looked up and wired.
			base.Initialize ();

            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("languageConfirmation_dialog_title"));

            var okButton = GetButtonByContainerName("OkButton");
		    okButton.onClick.AddListener(OnConfirmClick);
		    okButton.text = Localize.Text("basic_dialog_ok");

		    var cancelButton = GetButtonByContainerName("CancelButton");
		    cancelButton.onClick.AddListener(Close);
		    cancelButton.text = Localize.Text("basic_dialog_cancel");
		}

	    /// <summary>
	    /// Calls the VO callback with its language code when one is set, then closes in either
	    /// case.
	    /// </summary>
	    public void OnConfirmClick()
	    {
	        if (Properties.OnConfirmCallback != null)
	        {
	            Properties.OnConfirmCallback(Properties.LanguageCode);
	        }

	        Close();
	    }

        /// <summary>
        /// Back behaves like Cancel: it closes without reporting the language.
        /// </summary>
        public override void OnBackClick()
        {
            Close();
        }
    }

	//==================================================================================================================
}
