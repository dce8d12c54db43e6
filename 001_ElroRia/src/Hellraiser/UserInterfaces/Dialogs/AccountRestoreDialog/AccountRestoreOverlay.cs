using System;
using UnityEngine;
using Core.Localization;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AccountRestoreDialog
{
    /// <summary>
    /// Asks the player whether to restore an old account or keep the current one. Initialize
    /// fetches both buttons and attaches their handlers, then ApplyProperties fills the header,
    /// description and labels from localized text. The description substitutes the localized
    /// account-system name into an {X} placeholder. Each button runs its optional callback from the
    /// properties and then closes the view, so exactly one choice is reported per dialog.
    /// </summary>
    public class AccountRestoreOverlay : AViewController<AccountRestoreOverlayVO>
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI descriptionField;

        private UIButton keepCurrentAccountButton;
        private UIButton restoreOldAccountButton;

        public override void Initialize()
        {
            base.Initialize();

            // Calling with only a title hides the header's close, back and help buttons, so the
            // two choice buttons are the only ways out.
            GetWidgetInstance<HeaderWidget>().Initialize(string.Empty);

            // Overwritten by ApplyProperties below.
            descriptionField.text = Localize.Text("old_account_restore_title");

            restoreOldAccountButton = GetButtonByContainerName("UseOldAccountButton");
            restoreOldAccountButton.onClick.AddListener(OnRestoreOldAccountButtonClicked);

            keepCurrentAccountButton = GetButtonByContainerName("KeepCurrentAccountButton");
            keepCurrentAccountButton.onClick.AddListener(OnKeepAccountButtonClicked);

            // Must run after both buttons are fetched, because ApplyProperties sets their labels.
            ApplyProperties();
        }

        private void ApplyProperties()
        {
            GetWidgetInstance<HeaderWidget>().UpdateTitle(Localize.Text("old_account_restore_title"));

            // The property holds a text id, so it is localized first and then substituted for {X}
            // in the description.
            var localizationParameters = new System.Collections.Hashtable
            {
                { "{X}", Localize.Text( Properties.AccountSystemTextId) }
            };
            var description = Localize.Text("old_account_restore_description", localizationParameters);
            descriptionField.text = description;
            restoreOldAccountButton.text = Localize.Text("account_bind_use_old");
            keepCurrentAccountButton.text = Localize.Text("account_bind_use_current");
        }


        public void OnRestoreOldAccountButtonClicked()
        {
            if (Properties.OnRestoreOldAccountButton != null)
            {
                Properties.OnRestoreOldAccountButton();
            }

            // Close runs even when no callback was supplied.
            Close();
        }


        public void OnKeepAccountButtonClicked()
        {
            if (Properties.OnKeepAccountButton != null)
            {
                Properties.OnKeepAccountButton();
            }
            Close();
        }


    }

    /// <summary>
    /// Only PreviousView can be changed after construction. The text id and both callbacks are
    /// fixed by the constructor.
    /// </summary>
    public class AccountRestoreOverlayVO : IViewPropertiesVO
    {
        public IViewController PreviousView { get; set; }

        public string AccountSystemTextId { get; private set; }

        public Action OnKeepAccountButton { get; private set; }

        public Action OnRestoreOldAccountButton { get; private set; }

        /// <summary>
        /// The restore callback comes before the keep callback in the argument list.
        /// </summary>
        public AccountRestoreOverlayVO(string pAccountSystemNameTextId, Action pOnRestoreOldAccountButton, Action pOnKeepAccountButton)
        {
            AccountSystemTextId = pAccountSystemNameTextId;
            OnRestoreOldAccountButton = pOnRestoreOldAccountButton;
            OnKeepAccountButton = pOnKeepAccountButton;
        }
    }
}
