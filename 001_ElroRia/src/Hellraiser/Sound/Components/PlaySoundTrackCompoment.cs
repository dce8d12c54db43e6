/*
 * Switches the music or ambient track to a named clip from the "sfx_ui" bundle when the view is
 * constructed. If the SoundManager source already holds that clip, nothing happens. With no fade
 * the clip starts at once. Otherwise Update lowers the source volume to 0 over fadeDuration,
 * starts the new clip, then raises the volume back to its starting level over a second
 * fadeDuration. Fading uses unscaled time, so it keeps running while Time.timeScale is 0.
 */
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Sound.VOs;
using UnityEngine;
using strange.extensions.mediation.impl;
using ElroRia.Hellraiser.Sound.Enums;

namespace ElroRia.Hellraiser.Sound.Components
{
    public class PlaySoundTrackCompoment : View
    {
        [SerializeField]
        private string audioClipName;

        [SerializeField]
        private bool isAmbient;

        [SerializeField]
        private float fadeDuration;

        private FadeState fadeState;

        private AudioSource source;
        private AudioClip nextClip;
        private float currentTime;
        private bool isFading;
        private float initialVolume = 1.0f;
        private float targetVolume = 1.0f;

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [PostConstruct]
        public void Initialize()
        {
            source = SoundManager.Instance.GetSoundSource(isAmbient);
            // Without a source there is nothing to compare or fade, so no clip is loaded or
            // played.
            if (source == null) return;
            nextClip = AssetBundleModel.Get<AudioClip>(audioClipName, "sfx_ui");
            if (source.clip != null && source.clip == nextClip) return;
            
            if(fadeDuration > 0)
            {
                StartFade();
            }
            else
            {
                Play(nextClip);
            }
        }

        /// <summary>
        /// isAmbient chooses between PlayMusic and PlayAmbient, and a null clip is ignored.
        /// </summary>
        public void Play(AudioClip clip)
        {
            if (clip != null)
            {
                if(isAmbient == false)
                {
                    SoundManager.Instance.PlayMusic(clip, true);
                }
                else
                {
                    SoundManager.Instance.PlayAmbient(clip, true);
                }
            }
        }

        private void StartFade()
        {
            isFading = true;

            initialVolume = source.volume;
            targetVolume = 0.0f; // Mute

            // Launch the first iteration
            fadeState = FadeState.FadeIn;
            currentTime = 0.0f;
        }

        void Update()
        {
            if (isFading)
            {
                currentTime += Time.unscaledDeltaTime;

                if (fadeState == FadeState.FadeIn)
                {
                    // Example: with fadeDuration 2 and a starting volume of 0.8, the volume is 0.4
                    // after 1 s and 0 at 2 s.
                    if (currentTime <= fadeDuration)
                    {
                        source.volume = Mathf.Lerp(initialVolume, targetVolume, currentTime / fadeDuration);
                    }
                    else
                    {
                        //change song and fade it in
                        Play(nextClip);
                        // Volume is set to zero after Play so the new clip starts silent.
                        // initialVolume is read after this, so the second phase starts from 0.
                        source.volume = 0.0f;

                        fadeState = FadeState.FadeOut;
                        currentTime = 0.0f;

                        // Target Vol becomes the fade in this time beacuse we're fading in
                        targetVolume = initialVolume;
                        initialVolume = source.volume;
                    }
                }
                else if (fadeState == FadeState.FadeOut)
                {
                    // Second phase: with the same numbers, the volume climbs from 0 back to 0.8
                    // over 2 s.
                    if (currentTime <= fadeDuration)
                    {
                        source.volume = Mathf.Lerp(initialVolume, targetVolume, currentTime / fadeDuration);
                    }
                    else
                    {
                        //fade out completed so stop the fading loop
                        fadeState = FadeState.None;
                        isFading = false;
                    }
                }
            }
        }
    }
}
