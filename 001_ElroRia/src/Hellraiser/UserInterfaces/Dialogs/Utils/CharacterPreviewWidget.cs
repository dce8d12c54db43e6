/*
 * Shows a 3D character preview on a podium that Init instantiates and hands to a render camera, so
 * Init must run before Set3DPreview. Set3DPreview either re-activates a cached preview or
 * downloads the actor's dependent asset bundles and builds it in LoadPreview when the promise
 * resolves. Previews are cached by actor path plus overpower state and are hidden rather than
 * destroyed when the selection changes. MyActorDataModel and characterBundlePromise hold the
 * current selection and its pending download; OnDestroy releases the camera target, the podium and
 * the cache.
 */
using ElroRia.Hellraiser.FileLoading.Components;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using UnityEngine;
using LoggerTags = ElroRia.SimpleLogger.LoggerTags;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils
{
	public class CharacterPreviewWidget : Widget
	{
		/// <summary>
		/// Falls back to a component on the same GameObject when none was assigned in the
		/// inspector.
		/// </summary>
		protected void Awake()
		{
			if (charPreviewAssetBundleDownloadController == null)
			{
				charPreviewAssetBundleDownloadController = GetComponent<CharPreviewAssetBundleDownloadController>();
			}
		}

		[SerializeField]
		private GameObject characterPodiumPrefab;

		[SerializeField]
		private SpinComponent spinComponent;
		[SerializeField]
		private CharPreviewAssetBundleDownloadController charPreviewAssetBundleDownloadController;

		private AssetBundleModel _assetBundleModel;
		private GeneralCallbacks _generalCallbacks;
		private ActorFactory _actorFactory;

		/// <summary>
		/// The actor currently shown, or null when nothing is. GetModelCacheKey and LoadPreview
		/// read it, so it must be set whenever they run.
		/// </summary>
		private ActorDataModel MyActorDataModel;
		private MultiPromise characterBundlePromise;
		private GameObject characterPodium;
		private Transform characterRootTransform;
		/// <summary>
		/// Maps a cache key to an instantiated preview. Entries are only toggled active or inactive
		/// here and are removed only by OnDestroy.
		/// </summary>
		private Dictionary<string, GameObject> characterPreviews = new Dictionary<string, GameObject>();
		private UIRenderTargetCamera renderCamera;

		public void Init(UIRenderTargetCamera pUIRenderCamera, AssetBundleModel pAssetBundleModel, GeneralCallbacks pGeneralCallbacks, ActorFactory pActorFactory)
		{
			_assetBundleModel = pAssetBundleModel;
			_generalCallbacks = pGeneralCallbacks;
			_actorFactory = pActorFactory;

			this.renderCamera = pUIRenderCamera;
			characterPodium = Instantiate(characterPodiumPrefab);
			renderCamera.SetObjectToRender(characterPodium);

			if (spinComponent)
			{
				spinComponent.FindAndSetTarget(characterPodium);
			}

			//find marker
			MarkerComponent marker = characterPodium.GetComponentInChildren<MarkerComponent>(true);
			// The marker child, if present, becomes the parent for spawned actors; otherwise the
			// podium root is used.
			characterRootTransform = marker ? marker.transform : characterPodium.transform;
		}

		public void Set3DPreview(ActorDataModel pActorDataModel)
		{
			bool isOverPowered = pActorDataModel.GetLevel(ELevelLikeThing.OVERPOWER) > 0;

			// The same collector with the same overpower state keeps the visible preview and its
			// rotation, and only the model reference is swapped.
			if (MyActorDataModel != null && pActorDataModel.CollectorID == MyActorDataModel.CollectorID
				&& MyActorDataModel.GetLevel(ELevelLikeThing.OVERPOWER) > 0 == isOverPowered)
			{
				MyActorDataModel = pActorDataModel;
				return;
			}
			// Runs before the new model is assigned, because it hides the entry keyed by the old
			// model and then clears it.
			HideCurrentPreview();
			if (charPreviewAssetBundleDownloadController != null)
			{
				charPreviewAssetBundleDownloadController.Hide();
			}
			MyActorDataModel = pActorDataModel;

			if (characterBundlePromise != null)
			{
				characterBundlePromise.RemoveAllListeners();
			}

			string cacheKey = GetModelCacheKey();
			if (characterPreviews.ContainsKey(cacheKey))
			{
				characterPreviews[cacheKey].SetActive(true);
			}
			else
			{
				List<string> dependencies = _assetBundleModel.GetAllDependantAssetBundlePathsByCollectorID(MyActorDataModel.CollectorID);

				characterBundlePromise = _assetBundleModel.DownloadAssets(dependencies.ToArray());
				// LoadPreview reads MyActorDataModel when the download completes, so listeners are
				// removed whenever the selection changes.
				characterBundlePromise.Then(LoadPreview);

				_generalCallbacks.CharManagementLoadStartCallback.Dispatch(characterBundlePromise);
			}            
			if (spinComponent)
			{
				spinComponent.ResetRotation();
			}
		}

		/// <summary>
		/// Hides the active preview, clears the selection and detaches any pending download after
		/// announcing its removal.
		/// </summary>
		public void HideCurrentPreview()
		{
			if (MyActorDataModel != null)
			{
				string cacheKey = GetModelCacheKey();
				if (characterPreviews.ContainsKey(cacheKey))
				{
					characterPreviews[cacheKey].SetActive(false);
				}
				MyActorDataModel = null;
			}

			if (characterBundlePromise != null)
			{
				_generalCallbacks.CharManagementRemovedCallback.Dispatch(characterBundlePromise);
				characterBundlePromise.RemoveAllListeners();
				characterBundlePromise = null;
			}
		}

		private void LoadPreview()
		{
			// The actor is parented under the marker, then its local transform is reset to a 90
			// degree Y turn before the art settings apply their own scale and rotation.
			GameObject path = _actorFactory.Create(Vector3.zero, characterRootTransform, MyActorDataModel, EActorPrefabType.Preview);
			path.transform.localPosition = new Vector3(0, 0, 0);
			path.transform.localEulerAngles = new Vector3(0, 90, 0);
			path.transform.localScale = Vector3.one;

			ArtPrefabSettings artPrefabSettings = _assetBundleModel.Get<ArtPrefabSettings>(ResourcePathGenerator.GetArtPrefabSettingsName(MyActorDataModel), "characters_configs");
			if (artPrefabSettings != null)
			{
				Transform previewTransform = path.transform;
				artPrefabSettings.ApplyScale(previewTransform, MyActorDataModel, UiElementNames.CHARACTER_MANAGEMENT_DIALOG.name);
				artPrefabSettings.ApplyRotation(previewTransform, MyActorDataModel, UiElementNames.CHARACTER_MANAGEMENT_DIALOG.name);
			}
			else
			{
				SimpleLogger.LoggerUtil.LogError(LoggerTags.UI, "Can't find ArtPrefabSettings for hero '" + MyActorDataModel + "'!");
			}

			// Add throws on an existing key. Set3DPreview takes the download path only when the
			// key is absent.
			characterPreviews.Add(GetModelCacheKey(), path);
		}

		private string GetModelCacheKey()
		{
			string charPath = ResourcePathGenerator.GetActorPath(MyActorDataModel);
			bool isOverPowered = MyActorDataModel.GetLevel(ELevelLikeThing.OVERPOWER) > 0;
			// A bool concatenates as "True" or "False", so an actor path "P" yields "PTrue" or
			// "PFalse".
			return charPath + isOverPowered;
		}

		/// <summary>
		/// The previews are children of the podium or its marker, so destroying the podium also
		/// removes every cached preview.
		/// </summary>
		protected void OnDestroy()
		{
			if (renderCamera != null)
			{
				renderCamera.RemoveObjectFromRender();
			}

			if (characterPodium)
			{
				Destroy(characterPodium);
			}

			if (characterBundlePromise != null)
			{
				characterBundlePromise.RemoveAllListeners();
				characterBundlePromise = null;
			}

			characterPreviews.Clear();
		}
	}
}
