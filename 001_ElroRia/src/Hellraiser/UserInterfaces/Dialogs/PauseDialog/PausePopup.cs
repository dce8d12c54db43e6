/*
 * Pause menu shown during combat. Initialize looks up its buttons and toggles by container name,
 * hides the exit option unless PausePopupVO allows quitting, and sets both toggles from the stored
 * music and sound volumes. Resuming unpauses combat time and closes the popup. Exiting marks the
 * combat as aborted, shows a busy blocker and asks the server to end combat; an OK answer leads to
 * the home screen, and any other answer shows an error popup whose Retry sends the request again.
 * Toggling music or sound flips the stored volume between 0 and 1 and then reloads account
 * preferences.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PauseDialog
{
    class PausePopup : AViewController<PausePopupVO>
    {
        private UIButton resumeButton;
        private UIButton continueButton;
        private UIButton exitButton;
        private UIToggle sfxToggle;
        private UIToggle musicToggle;


        [Inject]
        public EndCombatPreServerSignal EndCombatPreServerSignal { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public CombatCallbacks CombatCallbacks { get; set; }

        [Inject]
        public GoToHomeSignal GoToHomeSignal { get; set; }

        [Inject]
        public ICombatTimeService CombatTimeService { get; set; }
        
        [Inject]
        public LoadAccountPreferencesSignal LoadAccountPreferencesSignal { get; set; }

        /// <summary>
        /// This is fetched from DataProviders in Initialize rather than injected, and the toggle
        /// handlers read and write volumes through it.
        /// </summary>
        private IAccountPreferenceModel preferencesModel;

        public override void Initialize()
        {
            preferencesModel = DataProviders.Things.Get<IAccountPreferenceModel>();
            
            resumeButton = GetButtonByContainerName("ResumeButton");
            continueButton = GetButtonByContainerName("ContinueButton");
            exitButton = GetButtonByContainerName("ExitButton");
            musicToggle = GetToggleByContainerName("MusicToggle");
            sfxToggle = GetToggleByContainerName("SoundToggle");
            
            // Only the continue button's text is set here; the resume button keeps its own text.
            continueButton.text = global::Core.Localization.Localize.Text("adventureMode_dialog_pause_button");

            // The exit button's parent container is hidden when quitting is not allowed, and in
            // that case its click listener is not attached either.
            exitButton.transform.parent.gameObject.SetActive(Properties.CanQuitGame);
            
            continueButton.onClick.AddListener(OnResumeClick);
            resumeButton.onClick.AddListener(OnResumeClick);

            if (Properties.CanQuitGame)
            {
                exitButton.text = global::Core.Localization.Localize.Text("adventureMode_dialog_pause_button_back");
                exitButton.onClick.AddListener(OnExitClick);
            }

            // A missing volume counts as 1, so the toggles start on.
            var musicVolume = preferencesModel.GetFloat(EPreferenceKey.MusicVolume, 1f);
            var soundEffectsVolume = preferencesModel.GetFloat(EPreferenceKey.SoundEffectsVolume, 1f);

            // A toggle is on for any volume above zero; for example, 0.3 shows as on.
            musicToggle.isOn = musicVolume > 0f;
            sfxToggle.isOn = soundEffectsVolume > 0f;
            
            // The listeners are added only after these assignments, so setting the initial state
            // cannot reach OnMusicChanged or OnSFXChanged.
            musicToggle.SetAnimatorState(musicToggle.isOn);
            sfxToggle.SetAnimatorState(sfxToggle.isOn);
            
            musicToggle.onValueChanged.AddListener(OnMusicChanged);
            sfxToggle.onValueChanged.AddListener(OnSFXChanged);
        }

        protected override void OnDestroy()
        {
            continueButton.onClick.RemoveListener(OnResumeClick);
            resumeButton.onClick.RemoveListener(OnResumeClick);
            exitButton.onClick.RemoveListener(OnExitClick);
            
            musicToggle.onValueChanged.RemoveListener(OnMusicChanged);
            sfxToggle.onValueChanged.RemoveListener(OnSFXChanged);
            base.OnDestroy();
        }

        private void OnResumeClick()
        {
            // Unpauses combat time before closing, and the back action goes through this same
            // path.
            CombatTimeService.SetPaused(false);
            Close();
        }

        public override void OnBackClick()
        {
            OnResumeClick();
        }

        private void OnExitClick()
        {
            // The combat is marked as aborted before the end request is sent.
            CombatModel.IsAbort = true;
            CombatCallbacks.EndCombatServerAnswerCallback.AddListener(OnServerAnswer);
            // The busy blocker covers the UI until OnServerAnswer closes it.
            UiManager.Show(UiElementNames.BUSY_BLOCKER, null);
            EndCombatPreServerSignal.Dispatch();
        }

        private void OnServerAnswer(bool b, ErrorCodes errorCodes)
        {
            // Each request's answer is handled once; Retry attaches the listener again for its own.
            CombatCallbacks.EndCombatServerAnswerCallback.RemoveListener(OnServerAnswer);
            UiManager.Close(UiElementNames.BUSY_BLOCKER);
            // Only ErrorCodes.OK counts as success; the bool argument is not read.
            if (errorCodes == ErrorCodes.OK)
            {
                // Signals that the combat scene is being left, closes this popup and then goes
                // home.
                CombatCallbacks.WillExitCombatScene.Dispatch();
                Close();
                GoToHomeSignal.Dispatch();
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.COMBAT, "Oops, error on combat end server call! :: " + errorCodes);
                // The error popup offers Retry, which sends the end request again.
                UiManager.Show(UiElementNames.ERROR_POPUP,
                    new ErrorPopupVO(errorCodes, Retry, null));
            }
        }

        private void Retry()
        {
            // Reattaches the answer listener removed in OnServerAnswer before dispatching again.
            // The busy blocker is not shown for this attempt, but OnServerAnswer still closes it.
            CombatCallbacks.EndCombatServerAnswerCallback.AddListener(OnServerAnswer);
            EndCombatPreServerSignal.Dispatch();
        }


        private void OnMusicChanged(bool pValue)
        {
            // The toggle's new value is ignored and the stored volume is flipped instead. Any
            // value above 0, such as 0.4, becomes 0, and 0 becomes 1, so a partial level is not
            // restored.
            var musicVolume = preferencesModel.GetFloat(EPreferenceKey.MusicVolume, 1f);
            musicVolume = (musicVolume > 0f) ? 0f : 1f;
            // The value is saved with sync, and then account preferences are reloaded.
            preferencesModel.SetFloatWithSync(EPreferenceKey.MusicVolume, musicVolume);
            
            LoadAccountPreferencesSignal.Dispatch();
        }

        private void OnSFXChanged(bool pValue)
        {
            var soundEffectsVolume = preferencesModel.GetFloat(EPreferenceKey.SoundEffectsVolume, 1f);
            // This is the same flip as for music: a value above 0 goes to 0, a value of 0 goes to
            // 1, and a missing value counts as 1 and so becomes 0.
            soundEffectsVolume = (soundEffectsVolume > 0f) ? 0f : 1f;
            preferencesModel.SetFloatWithSync(EPreferenceKey.SoundEffectsVolume, soundEffectsVolume);
            
            LoadAccountPreferencesSignal.Dispatch();
        }
    }
}
