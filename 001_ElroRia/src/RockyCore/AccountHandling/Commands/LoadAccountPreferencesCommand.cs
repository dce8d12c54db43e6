/*
 * Applies the stored graphics quality level and audio volumes from the account preferences to
 * Unity's QualitySettings and the sound manager singleton.
 */
namespace ElroRia.RockyCore.AccountHandling.Commands
{
    using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Sound.Controller;
    using ElroRia.RockyCore.Preferences.Enums;
    using ElroRia.RockyCore.Preferences.Model;

    using strange.extensions.signal.impl;

    using UnityEngine;

    public class LoadAccountPreferencesSignal : Signal
    {
    }

    public class LoadAccountPreferencesCommand : strange.extensions.command.impl.Command
    {
        public override void Execute()
        {
            // Quality level 1 is used when no setting was ever saved; when the key exists, GetInt
            // is given 0 as its fallback.
            var qualityVal = 1;

            var accountPrefs = DataProviders.Things.Get<IAccountPreferenceModel>();
            if (accountPrefs.HasKey(EPreferenceKey.QualitySettings))
            {
                qualityVal = accountPrefs.GetInt(EPreferenceKey.QualitySettings, 0);
            }

            QualitySettings.SetQualityLevel(qualityVal);

            var mVolume = accountPrefs.GetFloat(EPreferenceKey.MusicVolume, 1.0f);
            var sVolume = accountPrefs.GetFloat(EPreferenceKey.SoundEffectsVolume, 1.0f);

            // The music volume also drives the ambient channel, so the two always match. Both
            // volumes fall back to 1.0 when they were never stored.
            SoundManager.Instance.SetMusicVolume(mVolume);
            SoundManager.Instance.SetAmbientVolume(mVolume);
            SoundManager.Instance.SetSoundEffectsVolume(sVolume);
        }
    }
}
