/*
 * Plays the intro cinematic audio, shows a skip panel and, once the camera animation's clip length
 * has passed, tracks funnel steps and dispatches StartBattleOfTitansSignal. Two paths lead to
 * GoToNextScene: the timer coroutine and the skip button. The skip path first stops the stored
 * coroutine and the music, then records the skip before taking the same exit.
 */
using System.Collections;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.Hellraiser.Tracking.Commands;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using Sources.ElroRia.Hellraiser.BattleOfTitans.Commands;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Popups.SkipPopup;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Tutorial.Intro
{
	public class IntroVideoController : Injectable
	{
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		[Inject]
		public AccountDataModel AccountModel { get; set; }

		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public StartBattleOfTitansSignal StartBattleOfTitansSignal { get; set; }

		[Inject]
		public LevelTransitionModel TransitionModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		[SerializeField]
		private Animation CameraAnimation;

		private AudioClip clip;

		/// <summary>
		/// Kept so OnSkipButton can stop the timer; otherwise the timer would still call
		/// GoToNextScene after a skip.
		/// </summary>
		private Coroutine waitUntilEndCoroutine;

		protected override void Start()
		{
			base.Start();

			clip = AssetBundleModel.Get<AudioClip>("Intro_Cinematic", "sfx_ui");
			SoundManager.Instance.PlayMusic(clip, false);

			UiManager.Show(UiElementNames.SKIP_PANEL, new SkipPanelVO(OnSkipButton, "intro_skip_button"));
			waitUntilEndCoroutine = StartCoroutine(WaitUntilEnd());
		}

		private IEnumerator WaitUntilEnd()
		{
			// Waits for the camera animation clip's length, not the audio clip's length.
			yield return new WaitForSeconds(CameraAnimation.clip.length);
			GoToNextScene();
		}
		private void GoToNextScene()
		{
			TrackingManager trackingManager = Things.Get<TrackingManager>();

			trackingManager.TrackClientFunnel(EClientFunnelStep.INTRO_CINEMATIC_END);
			trackingManager.TrackClientFunnel(EClientFunnelStep.INTRO_BATTLE_PRELOAD_START);
			// Queues a funnel op on the transition model, keyed by NewCombatController, so the
			// preload-end step is tracked after the transition rather than now.
			TransitionModel.AddPostTransitionOp(typeof(NewCombatController), new TrackClientFunnelOp(false, EClientFunnelStep.INTRO_BATTLE_PRELOAD_END));

			StartBattleOfTitansSignal.Dispatch();
		}

		private void OnSkipButton()
		{
			// Stopping the timer first keeps it from reaching GoToNextScene a second time.
			StopCoroutine(waitUntilEndCoroutine);

			SoundManager.Instance.StopMusic();

			Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.INTRO_CINEMATIC_SKIPPED);

			GoToNextScene();
		}
	}
}
