/*
 * Fills the account settings tab's description label with localized text when Initialize is
 * called.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    using Common.Components.TabbedContent;
    using global::Core.Localization;
    using TMPro;
    using UnityEngine;

    public class AccountSettingsWidget : TabbedContentWidget
    {
        [SerializeField]
        private TextMeshProUGUI txtDescription;

        public void Initialize()
        {
            this.txtDescription.text = Localize.Text("settings_tab_account_description");
        }
    }
}
