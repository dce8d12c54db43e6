/*
 * Drives a skip panel that has a localized skip button and one toggle for all audio. Initialize
 * reads the panel properties and the stored music and sound-effect volumes, sets the toggle, and
 * only then subscribes the handlers; OnDestroy removes them again. Turning the toggle writes both
 * volumes as 1 or 0 and dispatches a signal to reload account preferences. Pressing skip closes
 * the panel before invoking the caller's action.
 */
using Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Popups.SkipPopup;
using Core.Localization;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PauseDialog
{
    internal class SkipPanel : AViewController<SkipPanelVO>
    {
        [Inject]
        public LoadAccountPreferencesSignal LoadAccountPreferencesSignal { get; set; }

        private IAccountPreferenceModel preferencesModel;
        private UIButton skipButton;

        private UIToggle audioToggle;

        public override void Initialize()
        {
            preferencesModel = Things.Get<IAccountPreferenceModel>();

            this.audioToggle = GetToggleByContainerName("SoundToggle");
            this.skipButton = GetButtonByContainerName("SkipButton");

            this.skipButton.text = Localize.Text(Properties.LocaKey);

            var oldOnMusicVolume = preferencesModel.GetFloat(EPreferenceKey.MusicVolume, 1);
            var oldOnSoundVolume = preferencesModel.GetFloat(EPreferenceKey.SoundEffectsVolume, 1);
            // The toggle starts on only when both volumes are above zero, despite the variable
            // name; for example, music 0.5 with sounds 0 shows it off.
            var isAnyOn = oldOnMusicVolume > 0 && oldOnSoundVolume > 0;
            audioToggle.isOn = isAnyOn;

            // Listeners are added after isOn is set, so setting the initial state cannot fire
            // OnMusicChanged and overwrite the stored volumes.
            this.skipButton.onClick.AddListener(this.OnSkipClick);
            this.audioToggle.onValueChanged.AddListener(this.OnMusicChanged);
        }

        /// <summary>
        /// Both volumes follow pValue: on sets them to 1, and off sets them to 0.
        /// </summary>
        private void OnMusicChanged(bool pValue)
        {
            float newOnMusicVolume = pValue ? 1f : 0f;
            preferencesModel.SetFloatWithSync(EPreferenceKey.MusicVolume, newOnMusicVolume);
            float newOnSoundVolume = pValue ? 1f : 0f;
            preferencesModel.SetFloatWithSync(EPreferenceKey.SoundEffectsVolume, newOnSoundVolume);

            // The reload signal follows both writes, so it sees the new pair of values.
            LoadAccountPreferencesSignal.Dispatch();
        }

        protected override void OnDestroy()
        {
            this.skipButton.onClick.RemoveListener(this.OnSkipClick);
            this.audioToggle.onValueChanged.RemoveListener(this.OnMusicChanged);

            base.OnDestroy();
        }

        private void OnSkipClick()
        {
            // Close runs before the callback, so the caller's action executes with this panel
            // already closed.
            this.Close();

            if (this.Properties.OnSkipButtonAction != null)
            {
                this.Properties.OnSkipButtonAction();
            }
        }
    }
}
