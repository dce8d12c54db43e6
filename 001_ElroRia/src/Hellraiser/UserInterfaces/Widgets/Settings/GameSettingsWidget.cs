/*
 * Builds the game settings tab: toggles for music, sound effects and notifications, plus buttons
 * for graphics quality, language and downloading all assets. Initialize must run first. It
 * resolves the controls by container name, seeds the toggles from stored preferences and the
 * notification manager's state, then attaches listeners and sets the labels. Preference changes
 * are written through the account preference model's sync setters, followed by a
 * LoadAccountPreferencesSignal dispatch. Graphics quality is kept in a field as 1 for high and 0
 * for low, and that field also drives the button label.
 */
using Core;
using Core.Localization;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Notifications;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    public class GameSettingsWidget : TabbedContentWidget
    {
        private IAccountPreferenceModel preferencesModel;
        private LocaModel locaModel;

        private NotificationManager notifications;
        private UIManager uiManager;
        private LoadAccountPreferencesSignal loadAccountPreferences;

        private UIToggle musicToggle;
        private UIToggle sfxToggle;

        [SerializeField]
        private GameObject notificationsTitle;
        private UIToggle notificationsToggle;

        private UIButton graphicQualityButton;
        private UIButton languageButton;

        [SerializeField]
        private GameObject downloadTitle;
        private UIButton downloadButton;

        /// <summary>
        /// A value of 1 is labelled High and any other value Low; it is read from QualitySettings
        /// with a default of 1.
        /// </summary>
        private int graphicQuality;

        public void Initialize(NotificationManager pNotificationManager, LocaModel pLocaModel, UIManager pUiManager, LoadAccountPreferencesSignal pLoadAccountPrefs)
        {
            preferencesModel = Things.Get<IAccountPreferenceModel>();
            notifications = pNotificationManager;
            locaModel = pLocaModel;
            uiManager = pUiManager;
            loadAccountPreferences = pLoadAccountPrefs;

            musicToggle = GetToggleByContainerName("MusicToggle");
            sfxToggle = GetToggleByContainerName("SFXToggle");

            notificationsToggle = GetToggleByContainerName("NotificationsToggle");

            graphicQualityButton = GetButtonByContainerName("GraphicQualityButton");
            languageButton = GetButtonByContainerName("LanguageButton");
            downloadButton = GetButtonByContainerName("DownloadButton");

            // The defaults of 1 mean that missing preferences count as high quality and full
            // volume, so both audio toggles then start on.
            graphicQuality = preferencesModel.GetInt(EPreferenceKey.QualitySettings, 1);
            float musicVolume = preferencesModel.GetFloat(EPreferenceKey.MusicVolume, 1);
            float sfxVolume = preferencesModel.GetFloat(EPreferenceKey.SoundEffectsVolume, 1);

            // The toggles only show on or off, so any stored volume above 0, such as 0.3, counts
            // as on.
            musicToggle.isOn = musicVolume > 0;
            sfxToggle.isOn = sfxVolume > 0;

            // The toggle is on if notifications are enabled now or the game will enable them
            // later. OnNotificationsChanged inverts this same condition.
            notificationsToggle.isOn = notifications.NotificationStatus == NotificationManager.EStatus.Enabled || notifications.WillBeEnabledByGame;

            // The listeners are attached only after isOn has been set, so seeding the initial
            // states does not call the handlers.
            musicToggle.onValueChanged.AddListener(OnMusicChanged);
            sfxToggle.onValueChanged.AddListener(OnSFXChanged);

            notificationsToggle.onValueChanged.AddListener(OnNotificationsChanged);

            graphicQualityButton.onClick.AddListener(OnGraphicQualityGraphicClick);
            languageButton.onClick.AddListener(OnLanguageClick);
            downloadButton.onClick.AddListener(OnDownloadAllClick);

            // The current language's ISO code is converted to a text ID, and that ID is localized
            // to produce the button label.
            languageButton.text = Localize.Text(LanguageCodeConverters.ISOToTextID(locaModel.CurrentLanguage));
            downloadButton.text = Localize.Text("settings_dialog_button_download_assets");

            UpdateQualityLabel();
        }

        public void OnDownloadAllClick()
        {
            uiManager.Show(UiElementNames.DOWNLOAD_ALL_ASSETS_POPUP);
        }

        private void OnGraphicQualityGraphicClick()
        {
            // The field is flipped before the popup opens, so the popup is offered the opposite
            // quality: 1 becomes 0, and 0 or any other value becomes 1.
            graphicQuality = (graphicQuality == 1) ? 0 : 1;
            uiManager.Show(UiElementNames.CHANGE_GRAPHICS_QUALITY_POPUP, new ChangeGraphicsQualityPopupVO(graphicQuality, OnGraphicQualityChanged));
        }

        /// <summary>
        /// Called back by the graphics quality popup. It stores the chosen value, syncs it to
        /// preferences, dispatches the preference reload and relabels the button.
        /// </summary>
        private void OnGraphicQualityChanged(int newGraphicQuality)
        {
            graphicQuality = newGraphicQuality;
            preferencesModel.SetIntWithSync(EPreferenceKey.QualitySettings, newGraphicQuality);
            loadAccountPreferences.Dispatch();
            UpdateQualityLabel();
        }

        private void UpdateQualityLabel()
        {
            if (graphicQuality == 1)
            {
                graphicQualityButton.text = Localize.Text("settings_dialog_button_graphicsQuality_High");
            }
            else
            {
                graphicQualityButton.text = Localize.Text("settings_dialog_button_graphicsQuality_Low");
            }
        }

        /// <summary>
        /// pValue is not read. The handler flips the stored volume instead: 0.5 becomes 0 and 0
        /// becomes 1. Because Initialize seeds isOn from this same preference, each toggle flip
        /// keeps the toggle and the stored volume in step.
        /// </summary>
        public void OnMusicChanged(bool pValue)
        {
            float musicVolume = preferencesModel.GetFloat(EPreferenceKey.MusicVolume, 1);
            musicVolume = musicVolume > 0 ? 0 : 1;

            preferencesModel.SetFloatWithSync(EPreferenceKey.MusicVolume, musicVolume);
            loadAccountPreferences.Dispatch();
        }

        /// <summary>
        /// Works like OnMusicChanged, but on SoundEffectsVolume; the bool argument is likewise
        /// ignored.
        /// </summary>
        public void OnSFXChanged(bool pValue)
        {
            float sfxVolume = preferencesModel.GetFloat(EPreferenceKey.SoundEffectsVolume, 1);
            sfxVolume = sfxVolume > 0 ? 0 : 1;

            preferencesModel.SetFloatWithSync(EPreferenceKey.SoundEffectsVolume, sfxVolume);
            loadAccountPreferences.Dispatch();
        }

        /// <summary>
        /// The argument is ignored. The handler tests the same condition Initialize used for the
        /// toggle, so each change switches the notification state to its opposite.
        /// </summary>
        public void OnNotificationsChanged(bool OnChanged)
        {
            if (notifications.NotificationStatus == NotificationManager.EStatus.Enabled || notifications.WillBeEnabledByGame)
            {
                notifications.DisableNotifications(true);
            }
            else
            {
                notifications.EnableNotifications();
            }
        }

        private void OnLanguageClick()
        {
            uiManager.Show(UiElementNames.LANGUAGE_SELECTION_POPUP);
        }
    }
}
