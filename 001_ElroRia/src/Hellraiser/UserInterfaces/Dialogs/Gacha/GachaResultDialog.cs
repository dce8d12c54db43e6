/*
 * Shows the result of one summon: the character name and stack badge in the UI, plus a separate 3D
 * world widget. Initialize creates the widget and, when off stage, hides the home camera and
 * panels. It then starts the asset-bundle download, which is retried on failure with growing
 * delays. When the bundles load, the actor is built and ShowDialogAnimation reveals it after a
 * delay. The first click during animations skips them; a later click closes the dialog, restores
 * the home view and may show a rating popup.
 */
using System.Collections;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Popups.RatingPopup;
using ElroRia.RockyCore.UserInterfaces.Enums;
using ElroRia.RockyCore.UserInterfaces.Views;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using strange.extensions.promise.api;
using strange.extensions.promise.impl;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha
{
	internal class GachaResultDialog : AViewController<GachaResultPropertiesVO>
	{
		[Inject]
		public ActorFactory ActorFactory { get; set; }
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }
		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }
		[SerializeField]
		private TextMeshProUGUI charNameField;
		[SerializeField]
		private TextMeshProUGUI howManyTxt;
		[SerializeField]
		private Image howManyBadge;
		[SerializeField]
		private Animation scrollAnimation;
		[SerializeField]
		private GameObject GachaResult3DWorldWidgetPrefab;
		[SerializeField]
		private SpinComponent spinComponent;
		private readonly string HomeCameraName = "HomeCamera";
		private GachaResult3DWorldWidget worldWidget;
		private IPromise assetPromise;
		public float intervalShowActor = 2.5f;
		private UnityEngine.Camera homeCamera;
		private MultiPromise multiPromise;
		private float delayTorRetry;
		private bool bundleLoaded;

		/// <summary>
		/// The camera list is read before the widget exists. Off stage, the home camera found by
		/// name is disabled and the Panels layer hidden; Close restores both. The badge is hidden
		/// for a stack of 1 or fewer; a stack of 3 reads "x3".
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			UnityEngine.Camera[] allCameras = UnityEngine.Camera.allCameras;
			ActorDataModel actorDataModel = Properties.actorDataModel;
			CreateWorldWidget();
			spinComponent.FindAndSetTarget(worldWidget.gameObject);
			spinComponent.OnClickCallback += OnClick;
			scrollAnimation.gameObject.SetActive(false);
			if (!Properties.IsOnStage)
			{
				for (int i = 0; i < allCameras.Length; i++)
				{
					if (allCameras[i].name.Equals(HomeCameraName))
					{
						homeCamera = allCameras[i];
						break;
					}
				}
				if ((bool)homeCamera)
				{
					homeCamera.enabled = false;
				}
				UiManager.SetAllActiveByLayer(false, ELayerName.Panels);
			}
			delayTorRetry = 0f;
			DownloadAssetBundle();
			charNameField.text = actorDataModel.Name;
			if (Properties.HowManyInStack <= 1)
			{
				howManyBadge.gameObject.SetActive(false);
			}
			else
			{
				howManyTxt.text = "x" + Properties.HowManyInStack;
			}
		}

		/// <summary>
		/// The widget sits outside this dialog's hierarchy, so its active state has to follow the
		/// dialog's by hand.
		/// </summary>
		private void OnDisable()
		{
			if (worldWidget != null)
			{
				worldWidget.gameObject.SetActive(false);
			}
		}

		private void OnEnable()
		{
			if (worldWidget != null)
			{
				worldWidget.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// A GachaItemID of -1 means no scroll sprite, and Init keeps the default textures. The
		/// widget is parented next to the UI manager rather than under this dialog, which is why
		/// OnDestroy destroys it explicitly.
		/// </summary>
		private void CreateWorldWidget()
		{
			Sprite scrollSprite = null;
			if (Properties.GachaItemID != -1)
			{
				scrollSprite = Things.Get<IconFactory>().GetGachaSprite(Properties.GachaItemID);
			}
			GameObject widgetObject = UnityEngine.Object.Instantiate(GachaResult3DWorldWidgetPrefab);
			worldWidget = widgetObject.GetComponent<GachaResult3DWorldWidget>();
			worldWidget.Init(Properties.actorDataModel, scrollSprite);
			widgetObject.transform.SetParent(UiManager.transform.parent);
		}

		/// <summary>
		/// When the widget still reports animations playing, both the dialog and the widget skip; a
		/// later click closes and then checks for a rating prompt.
		/// </summary>
		private void OnClick()
		{
			if (worldWidget.IsPlayingAnimations())
			{
				SkipAnimations();
				worldWidget.SkipAnimations();
			}
			else
			{
				Close();
				CheckRatingDialog();
			}
		}

		/// <summary>
		/// The scroll clip is set to its last frame before playing, so the title jumps to its final
		/// pose. The named coroutine is stopped so its own ShowActor call does not run after this
		/// one.
		/// </summary>
		private void SkipAnimations()
		{
			scrollAnimation.gameObject.SetActive(true);
			scrollAnimation["summon_scroll_title"].time = scrollAnimation["summon_scroll_title"].length;
			scrollAnimation.Play("summon_scroll_title");
			StopCoroutine("ShowDialogAnimation");
			ShowActor();
		}

		/// <summary>
		/// Every dependent bundle for the actor's collector ID is requested. Each call replaces
		/// multiPromise, so a retry gets fresh listeners.
		/// </summary>
		private void DownloadAssetBundle()
		{
			System.Collections.Generic.List<string> bundlePaths = AssetBundleModel.GetAllDependantAssetBundlePathsByCollectorID(Properties.actorDataModel.CollectorID);
			multiPromise = AssetBundleModel.DownloadAssets(bundlePaths.ToArray());
			multiPromise.Then(OnBundleLoaded);
			multiPromise.Fail(OnDownloadFailed);
		}

		protected override void OnDestroy()
		{
			if (multiPromise != null)
			{
				multiPromise.RemoveAllListeners();
				StopAllCoroutines();
			}
			if (worldWidget != null)
			{
				UnityEngine.Object.Destroy(worldWidget.gameObject);
			}
			base.OnDestroy();
		}

		/// <summary>
		/// The first failure retries at once and sets the delay to 1 s; later failures wait and
		/// then double it. Failures 2, 3 and 4 wait 1, 2 and 4 s, with no upper limit.
		/// </summary>
		private void OnDownloadFailed(Exception exception)
		{
			if (delayTorRetry > 0f)
			{
				StartCoroutine(DelayedRetryDownload(delayTorRetry));
				delayTorRetry *= 2f;
			}
			else
			{
				delayTorRetry = 1f;
				DownloadAssetBundle();
			}
		}

		private IEnumerator DelayedRetryDownload(float pDelay)
		{
			yield return new WaitForSeconds(pDelay);
			DownloadAssetBundle();
		}

		/// <summary>
		/// The tyranny reward widget is set up only for a positive amount. After intervalShowActor
		/// (2.5 s by default), the scroll title plays only if the widget hasn't been skipped.
		/// </summary>
		private IEnumerator ShowDialogAnimation()
		{
			if (Properties.TyrannyAmount > 0)
			{
				this.GetWidgetInstance<TyranyRewardWidget>().Initialize(Properties.TyrannyAmount);
			}
			yield return new WaitForSeconds(intervalShowActor);
			if (worldWidget.IsPlayingAnimations())
			{
				scrollAnimation.gameObject.SetActive(true);
				scrollAnimation.Play("summon_scroll_title");
			}
			ShowActor();
		}

		/// <summary>
		/// When bundles are still loading, the promise is handed to the loading callback before the
		/// reference is dropped. The character is shown only once bundles have loaded, while the
		/// stars always start.
		/// </summary>
		private void ShowActor()
		{
			if (multiPromise != null)
			{
				if (multiPromise.State != BasePromise.PromiseState.Fulfilled)
				{
					GeneralCallbacks.GachaLoadingStartCallback.Dispatch(multiPromise);
				}
				multiPromise = null;
			}
			if (bundleLoaded)
			{
				worldWidget.ShowCharacter();
			}
			worldWidget.ShowStars();
		}

		/// <summary>
		/// The actor is created and configured, still hidden, before the reveal coroutine starts.
		/// That coroutine is started by name so SkipAnimations can stop it by the same name.
		/// </summary>
		private void OnBundleLoaded()
		{
			bundleLoaded = true;
			if (worldWidget != null)
			{
				worldWidget.CreateActor(ActorFactory);
				worldWidget.ConfigActorView(AssetBundleModel);
				StartCoroutine("ShowDialogAnimation");
			}
		}

		/// <summary>
		/// Each text and badge component is disabled and re-enabled on every frame.
		/// </summary>
		private void Update()
		{
			charNameField.enabled = false;
			charNameField.enabled = true;
			howManyTxt.enabled = false;
			howManyTxt.enabled = true;
			howManyBadge.enabled = false;
			howManyBadge.enabled = true;
		}

		/// <summary>
		/// The close callback runs before the teardown. DOTween.KillAll stops every tween, not just
		/// this dialog's. Promise listeners are removed so a late download can't build an actor,
		/// and off-stage closes re-show the home panel, status bar and camera.
		/// </summary>
		public override void Close()
		{
			StopAllCoroutines();
			if (Properties.OnCloseCallback != null)
			{
				Properties.OnCloseCallback();
			}
			DOTween.KillAll();
			if (multiPromise != null)
			{
				multiPromise.RemoveListener(OnBundleLoaded);
				multiPromise.RemoveFailListeners();
			}
			if (assetPromise != null)
			{
				assetPromise.RemoveAllListeners();
				assetPromise = null;
			}
			base.OnBackClick();
			if (!Properties.IsOnStage)
			{
				UiManager.SetTopViewActive(true, UiElementNames.HOME_PANEL);
				UiManager.SetTopViewActive(true, UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE);
				if ((bool)homeCamera)
				{
					homeCamera.enabled = true;
				}
			}
			UIPlaySoundComponent component = GetComponent<UIPlaySoundComponent>();
			if (component != null)
			{
				component.Stop(true, 0.3f);
			}
		}

		/// <summary>
		/// A matching summon trigger for this view and star count is saved even when no prompt can
		/// be shown; the popup appears only when CanPromptRating allows it.
		/// </summary>
		private void CheckRatingDialog()
		{
			ESummonDialog summonDialog = Properties.OpeningView;
			bool isSummonTrigger = Things.Get<RatingManager>().IsTriggerSummon(summonDialog, Properties.actorDataModel.Stars);
			if (isSummonTrigger)
			{
				Things.Get<RatingManager>().SaveSummonTrigger(summonDialog, Properties.actorDataModel.Stars);
				if (Things.Get<RatingManager>().CanPromptRating())
				{
					RatingTrigger summonTrigger = Things.Get<RatingManager>().GetSummonTrigger(summonDialog, Properties.actorDataModel.Stars);
					UiManager.Show(UiElementNames.RATING_POPUP, new RatingPopupVO(true, summonTrigger));
				}
			}
		}
	}
}
