/*
 * Language picker popup. It fills a grid with one LanguageEntryView per available language and
 * marks the current one. Picking a different language opens the confirmation popup. On confirm,
 * the choice is saved to the account preferences and applied through LocaModel. When
 * LanguageUpdatedCallback fires, the popup dispatches GoToHomeSignal, and the listener is removed
 * on destroy.
 */
using Core.Localization;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
	// =================================================================================================================

	public class LanguageSelectionPopup : BaseConfirmationPopup
	{
		#region Variables

		/// <summary>
		/// Injected dependencies; they must be filled before InitPopupView runs.
		/// </summary>
		[Inject] public LocaModel LocaModel { get; set; } 
		[Inject] public GeneralCallbacks GeneralCallbacks { get; set; }
		[Inject] public GoToHomeSignal GoToHomeSignal { get; set; }

        [SerializeField]
        private GameObject languageEntryPrefab;

        [SerializeField]
        private GridLayoutGroup languagesGrid;

        #endregion

        #region Methods

        public override void InitPopupView()
		{
            HeaderWidget closeHeaderBar = GetWidgetInstance<HeaderWidget>();
            closeHeaderBar.Initialize(Localize.Text("languageConfirmation_dialog_title"), Close);

            // Each available ISO code gets a tile parented to the grid without keeping world
            // position; a tile is marked active when its code equals the current language.
            var languages = LocaModel.GetAvailableLanguages();
            var count = languages.Length;

            for (int i = 0; i < count; i++)
            {
                string isoLangCode = languages[i];
                GameObject entryInstance = Instantiate(languageEntryPrefab);
                entryInstance.transform.SetParent(languagesGrid.transform, false);
                LanguageEntryView entryView = entryInstance.GetComponent<LanguageEntryView>();
                entryView.Init(isoLangCode, LocaModel.CurrentLanguage.Equals(isoLangCode), OnLanguageButtonClick);
            }

            // The grid height is cell height times entry count, e.g. 5 languages with a 100-unit
            // cell give 500, while the width keeps its current value.
            RectTransform rt = languagesGrid.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, languagesGrid.cellSize.y * count);

            // Subscribed only after the grid is built; OnDestroy removes it before the base
            // teardown.
            GeneralCallbacks.LanguageUpdatedCallback.AddListener(OnLanguageReady);
        }

        protected override void OnDestroy()
        {
            GeneralCallbacks.LanguageUpdatedCallback.RemoveListener(OnLanguageReady);
            base.OnDestroy();
        }

        #endregion

        #region Events

        /// <summary>
        /// Picking the language already in use does nothing; any other code opens the confirmation
        /// popup with OnLanguageChanged as its callback.
        /// </summary>
        private void OnLanguageButtonClick(string langCode)
		{
		    if (!LocaModel.CurrentLanguage.Equals(langCode))
		    {
		        UiManager.Show(UiElementNames.LANGUAGE_CHANGE_CONFIRMATION_POPUP, new ChangeLanguageConfirmPopupVO(OnLanguageChanged, langCode));
            }
		}

	    private void OnLanguageChanged(string langCode)
	    {
            //Save language preference for the account.
            IAccountPreferenceModel accountPreference = Things.Get<IAccountPreferenceModel>();
            // The account preference is written, with sync enabled, before the language is
            // changed, so the saved choice is in place before LocaModel switches language.
            accountPreference.SetStringWithSync(EPreferenceKey.AccountLanguage, langCode, true);

            LocaModel.ChangeLanguage(langCode);
        }

        /// <summary>
        /// Any language update received while this popup exists sends the game back to home.
        /// </summary>
        private void OnLanguageReady()
        {
            GoToHomeSignal.Dispatch();
        }

        #endregion
    }
}
