/*
 * Plays music, ambient and effect sounds from one persistent object. Instance creates it on
 * demand, and Awake builds the music and ambient child sources. PlaySound spawns a child
 * AudioSource per effect, tracked in playingSounds. Update fades out the sounds Stop marked and
 * destroys finished or vanished ones, while Stop without a fade and ClearAll destroy at once.
 * Effects scale the VO volume by the effects volume; music and ambient use their own volume
 * directly.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Sound.Enums;
using ElroRia.Hellraiser.Sound.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Sound.Controller
{
	/// <summary>
	/// Plays the game's sounds: one shared music source, one ambient source, and a source per sound
	/// effect, placed under the VO's anchor. Keeps the volumes, when each clip was last played, and
	/// the UI sounds once loaded. Created on first use and kept across scene loads.
	/// </summary>
	public partial class SoundManager : MonoBehaviour
	{
		/// <summary>
		/// Assigned in Awake, so a SoundManager placed in a scene also becomes the instance;
		/// OnDestroy clears it only if it still points at this one.
		/// </summary>
		private static SoundManager instance;

		public static SoundManager Instance
		{
			get
			{
				if (instance == null)
				{
					var lGameObject = new GameObject("SoundManager");
					DontDestroyOnLoad(lGameObject);
					// AddComponent runs Awake right away, which already sets instance to this same
					// component.
					instance = lGameObject.AddComponent<SoundManager>();
				}
				return instance;
			}
		}

		/// <summary>
		/// A FadeDuration above 0 marks a fade-out in progress; FadeTime counts the seconds faded
		/// so far.
		/// </summary>
		private class PlayingSound
		{
			public AudioSource Source;
			public AudioSourceVO VO;
			public float FadeDuration;
			public float FadeTime;
		}

		private readonly List<PlayingSound> playingSounds = new List<PlayingSound>();
		/// <summary>
		/// Keyed by clip name, so different clips with the same name share one entry.
		/// </summary>
		private readonly Dictionary<string, float> lastTimePlayed = new Dictionary<string, float>();
		private readonly Dictionary<ESoundUI, AudioClip> uiSounds = new Dictionary<ESoundUI, AudioClip>();
		private AudioSource musicSource;
		private AudioSource ambientSource;
		private float musicVolume = 1.0f;
		private float ambientVolume = 1.0f;
		private float soundEffectsVolume = 1.0f;
		private bool sfxPaused;

		public float CombatBaseTimeScale { get; private set; } = 1.0f;

		private void Awake()
		{
			instance = this;
			musicSource = new GameObject("Music").AddComponent<AudioSource>();
			musicSource.transform.SetParent(transform);
			ambientSource = new GameObject("Ambient").AddComponent<AudioSource>();
			ambientSource.transform.SetParent(transform);
		}

		private void OnDestroy()
		{
			if (instance == this) instance = null;
		}

		public void PlaySound(AudioSourceVO pAudioVO)
		{
			if (pAudioVO == null || pAudioVO.Clip == null) return;

			var lSource = new GameObject(pAudioVO.Clip.name).AddComponent<AudioSource>();
			lSource.transform.SetParent(pAudioVO.AnchorTransform != null ? pAudioVO.AnchorTransform : transform);
			lSource.clip = pAudioVO.Clip;
			// The volume is fixed at start: a VO volume of 0.8 with an effects volume of 0.5 gives
			// 0.4. Later SetSoundEffectsVolume calls don't change playing sources.
			lSource.volume = pAudioVO.Volume * soundEffectsVolume;
			lastTimePlayed[pAudioVO.Clip.name] = Time.time;
			playingSounds.Add(new PlayingSound { Source = lSource, VO = pAudioVO });
			// A sound started while paused is still registered, so PauseSFX(false) starts it.
			if (!sfxPaused) lSource.Play();
		}

		/// <summary>
		/// Plays the loaded clip of the UI sound with the VO's settings; without one, the VO's own clip.
		/// </summary>
		public void PlayUISound(ESoundUI pSound, AudioSourceVO pAudioVO)
		{
			AudioClip lClip;
			if (uiSounds.TryGetValue(pSound, out lClip))
			{
				// Cloned so the caller's VO keeps its own clip; pAudioVO must not be null here.
				pAudioVO = pAudioVO.Clone();
				pAudioVO.Clip = lClip;
			}
			PlaySound(pAudioVO);
		}

		public void Stop(AudioClip pClip, bool pWithFade = false, float pFadeDuration = 0)
		{
			for (int i = playingSounds.Count - 1; i >= 0; i--)
			{
				PlayingSound lSound = playingSounds[i];
				if (lSound.Source.clip != pClip) continue;
				// Matches by clip reference, so every source of that clip is affected. Without a
				// positive fade duration, the source is destroyed at once.
				if (pWithFade && pFadeDuration > 0)
				{
					lSound.FadeDuration = pFadeDuration;
				}
				else
				{
					Remove(i);
				}
			}
		}

		public float GetLastTimePlayed(string pClipName)
		{
			float lTime;
			return lastTimePlayed.TryGetValue(pClipName, out lTime) ? lTime : 0;
		}

		public void PauseSFX(bool pPause)
		{
			sfxPaused = pPause;
			for (int i = 0; i < playingSounds.Count; i++)
			{
				// Stop rather than Pause, so resumed effects start from the beginning.
				if (pPause) playingSounds[i].Source.Stop();
				else playingSounds[i].Source.Play();
			}
		}

		public AudioSource GetSoundSource(bool pIsAmbient)
		{
			return pIsAmbient ? ambientSource : musicSource;
		}

		public void PlayMusic(AudioClip pClip, bool pLoop)
		{
			Play(musicSource, pClip, musicVolume);
		}

		public void PlayAmbient(AudioClip pClip, bool pLoop)
		{
			Play(ambientSource, pClip, ambientVolume);
		}

		public void StopMusic()
		{
			musicSource.Stop();
			musicSource.clip = null;
		}

		public void SetMusicVolume(float pVolume)
		{
			musicVolume = pVolume;
			musicSource.volume = pVolume;
		}

		public void SetAmbientVolume(float pVolume)
		{
			ambientVolume = pVolume;
			ambientSource.volume = pVolume;
		}

		public void SetSoundEffectsVolume(float pVolume)
		{
			soundEffectsVolume = pVolume;
		}

		/// <summary>
		/// The combat's base time scale (e.g. 2 in double time), so combat sounds keep pace.
		/// </summary>
		public void SetCombatBaseTimeScale(float pTimeScale)
		{
			CombatBaseTimeScale = pTimeScale;
		}

		public void ClearAll()
		{
			// Fading sounds are destroyed too; music and ambient stop but keep their clips.
			for (int i = playingSounds.Count - 1; i >= 0; i--)
			{
				Remove(i);
			}
			musicSource.Stop();
			ambientSource.Stop();
		}

		private void Update()
		{
			// Fades out stopped sounds and drops the ones that have finished.
			for (int i = playingSounds.Count - 1; i >= 0; i--)
			{
				PlayingSound lSound = playingSounds[i];
				// A source destroyed elsewhere, for instance together with its anchor, is dropped
				// from the list.
				if (lSound.Source == null)
				{
					playingSounds.RemoveAt(i);
				}
				else if (lSound.FadeDuration > 0)
				{
					lSound.FadeTime += Time.deltaTime;
					// Linear fade from the full effect volume to 0: with a FadeDuration of 2,
					// after 0.5 s the volume is 75 % of it.
					lSound.Source.volume = Mathf.Lerp(lSound.VO.Volume * soundEffectsVolume, 0, lSound.FadeTime / lSound.FadeDuration);
					if (lSound.FadeTime >= lSound.FadeDuration) Remove(i);
				}
				else if (!sfxPaused && !lSound.VO.Loop && !lSound.Source.isPlaying)
				{
					Remove(i);
				}
			}
		}

		private void Remove(int pIndex)
		{
			AudioSource lSource = playingSounds[pIndex].Source;
			playingSounds.RemoveAt(pIndex);
			lSource.Stop();
			Destroy(lSource.gameObject);
		}

		private static void Play(AudioSource pSource, AudioClip pClip, float pVolume)
		{
			pSource.clip = pClip;
			pSource.volume = pVolume;
			pSource.Play();
		}
	}
}
