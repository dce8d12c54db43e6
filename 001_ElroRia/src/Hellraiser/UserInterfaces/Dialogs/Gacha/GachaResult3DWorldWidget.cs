/*
 * Builds the 3D scene for one summon result: the scroll textures, the summoned actor, the star
 * reveal and particle effects. The owner calls Init, then CreateActor, then ConfigActorView, which
 * leaves the actor hidden; later it calls ShowCharacter and ShowStars, or SkipAnimations to jump
 * to the end state. isPlayingAnimations starts true and turns false when the star sequence ends or
 * a skip happens. The owning dialog reads it to decide whether a click skips or closes.
 */
using System.Collections;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using UnityEngine;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.Sound.VOs;
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;
using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;


namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha
{
	public class GachaResult3DWorldWidget : MonoBehaviour
	{
		[SerializeField]
		private Transform heroAnchor;
		[SerializeField]
		public GameObject[] starList;
		[SerializeField]
		private ParticleSystem[] particleSystemsList;
		[SerializeField]
		private GameObject[] deactiveList;
		[SerializeField]
		private Animator[] skipAnimatorList;
		[SerializeField]
		private Renderer[] scrollRenderes;
		public float intervalTimeStars = 0.1f;
		private GameObject actorGameObject;
		private ActorDataModel _actorDataModel;
		private Animator actorAnimator;
		private bool isPlayingAnimations = true;
		private bool startedStarAnimations;

		/// <summary>
		/// A null sprite leaves the scroll materials unchanged; reading Renderer.material gives
		/// each renderer its own material instance before the texture is swapped.
		/// </summary>
		public void Init(ActorDataModel pActorDataModel, Sprite scrollSprite)
		{
			_actorDataModel = pActorDataModel;
			if (scrollSprite != null)
			{
				for (int i = 0; i < scrollRenderes.Length; i++)
				{
					Renderer scrollRenderer = scrollRenderes[i];
					scrollRenderer.material.mainTexture = scrollSprite.texture;
				}
			}
		}

		/// <summary>
		/// Needs Init first, since it uses _actorDataModel; the actor is placed at the origin of
		/// heroAnchor, and its Animator is taken from its children.
		/// </summary>
		public void CreateActor(ActorFactory ActorFactory)
		{
			actorGameObject = ActorFactory.Create(Vector3.zero, heroAnchor, _actorDataModel, EActorPrefabType.Preview);
			actorAnimator = actorGameObject.GetComponentInChildren<Animator>();
		}

		/// <summary>
		/// Missing art settings are only logged, leaving the actor at default scale and rotation. A
		/// sound component is added only when anchor settings exist, keyed to the Win state with
		/// "sfx_victory". The actor is deactivated at the end so it stays hidden until
		/// ShowCharacter.
		/// </summary>
		public void ConfigActorView(AssetBundleModel pAssetBundleModel)
		{
			ArtPrefabSettings artPrefabSettings = pAssetBundleModel.Get<ArtPrefabSettings>(ResourcePathGenerator.GetArtPrefabSettingsName(_actorDataModel), "characters_configs");
			if (artPrefabSettings != null)
			{
				Transform actorTransform = actorGameObject.transform;
				artPrefabSettings.ApplyScale(actorTransform, _actorDataModel, UiElementNames.GACHA_RESULT_DIALOG.name);
				artPrefabSettings.ApplyRotation(actorTransform, _actorDataModel, UiElementNames.GACHA_RESULT_DIALOG.name);
			}
			else
			{
				SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.ASSET_BUNDLE, "Can't find ArtPrefabSettings for actor '" + _actorDataModel + "'!");
			}
			CharacterAnchorSettings characterAnchorSettings = pAssetBundleModel.Get<CharacterAnchorSettings>(ResourcePathGenerator.GetCharAnchorSettingsName(_actorDataModel), ResourcePathGenerator.GetActorBundlePath(_actorDataModel));
			if (characterAnchorSettings != null)
			{
				PlaySoundComponent playSoundComponent = actorGameObject.AddComponent<PlaySoundComponent>();
				playSoundComponent.AudioVO = LoadVictorySoundVO(characterAnchorSettings);
				playSoundComponent.AddActorEventListening(EAnimState.Win, "sfx_victory");
			}
			actorGameObject.SetActive(false);
		}

		/// <summary>
		/// Returns null unless a Victory trigger with at least one clip exists. The AudioVO is
		/// cloned so the shared settings stay unchanged; SpatialBlend 0 makes it fully 2D, and only
		/// the first clip is used.
		/// </summary>
		private AudioSourceVO LoadVictorySoundVO(CharacterAnchorSettings anchorSettings)
		{
			if (anchorSettings != null && anchorSettings.Sounds != null && anchorSettings.Sounds.SoundTriggers.ContainsKey(EActorEventTrigger.Victory) && anchorSettings.Sounds.SoundTriggers[EActorEventTrigger.Victory].Clips.Count > 0)
			{
				AudioSourceVO audioSourceVO = anchorSettings.Sounds.SoundTriggers[EActorEventTrigger.Victory].AudioVO.Clone();
				audioSourceVO.SpatialBlend = 0f;
				audioSourceVO.Clip = anchorSettings.Sounds.SoundTriggers[EActorEventTrigger.Victory].Clips[0];
				return audioSourceVO;
			}
			return null;
		}

		/// <summary>
		/// The win trigger fires only while animations are still playing; after a skip or the end
		/// of the stars, the actor just appears.
		/// </summary>
		public void ShowCharacter()
		{
			actorGameObject.SetActive(true);
			if (isPlayingAnimations)
			{
				PlayWinAnimation();
			}
		}

		private void PlayWinAnimation()
		{
			actorAnimator.SetTrigger(AnimationControllerConst.WINNING);
		}

		/// <summary>
		/// The flag makes repeated calls start only one star coroutine.
		/// </summary>
		public void ShowStars()
		{
			if (!startedStarAnimations)
			{
				startedStarAnimations = true;
				StartCoroutine(ShowStarsCoroutine());
			}
		}

		/// <summary>
		/// Star i appears (i+1)×intervalTimeStars after the start. With 3 stars and 0.1 s the stars
		/// appear at 0.1, 0.2 and 0.3 s, and isPlayingAnimations turns false at about 2.0 s.
		/// starList needs at least Stars elements.
		/// </summary>
		private IEnumerator ShowStarsCoroutine()
		{
			for (int i = 0; i < _actorDataModel.Stars; i++)
			{
				yield return new WaitForSeconds(intervalTimeStars);
				starList[i].SetActive(true);
			}
			yield return new WaitForSeconds(1.7f);
			isPlayingAnimations = false;
		}

		/// <summary>
		/// Forces the final look. Each earned star is shown and its particles are advanced 8.5 s,
		/// while the effects are advanced 20 s after their start delays are cleared. Objects in
		/// deactiveList are hidden, and each non-null animator is pushed far past its clip length.
		/// </summary>
		public void SkipAnimations()
		{
			StopCoroutine("ShowStarsCoroutine");
			isPlayingAnimations = false;
			for (int i = 0; i < _actorDataModel.Stars; i++)
			{
				starList[i].SetActive(true);
				ParticleSystem starParticles = starList[i].GetComponentInChildren<ParticleSystem>(true);
				starParticles.Simulate(8.5f, true, false);
				starParticles.Play(true);
			}
			for (int j = 0; j < particleSystemsList.Length; j++)
			{
				// Start delays are cleared before the simulation loop below so the effects aren't
				// held back during the 20 s advance.
				particleSystemsList[j].startDelay = 0f;
				foreach (ParticleSystem childSystem in particleSystemsList[j].transform.GetComponentsInChildren<ParticleSystem>())
				{
					childSystem.startDelay = 0f;
				}
			}
			for (int k = 0; k < particleSystemsList.Length; k++)
			{
				ParticleSystem effectSystem = particleSystemsList[k];
				effectSystem.Simulate(20f, true, false);
				effectSystem.Play(true);
			}
			for (int l = 0; l < deactiveList.Length; l++)
			{
				deactiveList[l].SetActive(false);
			}
			for (int m = 0; m < skipAnimatorList.Length; m++)
			{
				Animator skipAnimator = skipAnimatorList[m];
				if (skipAnimator != null)
				{
					skipAnimator.SetTime(1000000.0);
				}
			}
		}

		public bool IsPlayingAnimations()
		{
			return isPlayingAnimations;
		}
	}
}
