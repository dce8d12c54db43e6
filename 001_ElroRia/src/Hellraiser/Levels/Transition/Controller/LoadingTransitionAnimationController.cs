/*
 * Drives a loading image through its own copy of the material, animating the shader value
 * "_Cutoff" over animationTime seconds of unscaled time. BeginLoading animates toward 0 using
 * AppearParams, and EndLoading animates toward 1 using DisappearParams. Each starts from the
 * current cutoff, so calling one in the middle of the other reverses from where the image is. The
 * component enables itself only while animating, so Update runs only then. EndLoading is also
 * triggered by LevelLoadedCallback for every scene name except "Loading" and "Init". When an
 * animation finishes, the matching public action is invoked.
 */
using System;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Strange.Extensions;

namespace ElroRia.Hellraiser.Levels.Transition.Controller
{
	/// <summary>
	/// One set of shader settings per direction. The Range attributes limit the inspector sliders.
	/// </summary>
	[Serializable]
	public class LoadingTransitionShaderParams
	{
		[Range(0f, 0.1f)]
		public float burnAmount;

		[Range(0f, 0.5f)]
		public float smoothAmount;

		[Range(0f, 0.5f)]
		public float grayscaleAmount = 0.1f;
	}

	public class LoadingTransitionAnimationController : Injectable
	{
		#region ----------------------------------------------------- Fields

		public Action OnBeginTransitionComplete;
		public Action OnEndTransitionComplete;

		/// <summary>
		/// Set by BeginLoading or EndLoading; picks which completion method Update calls once
		/// animationTime is reached.
		/// </summary>
		private Action transitionEndCallback;

		/// <summary>
		/// A copy made in Init, so that writing shader values does not change the shared material
		/// asset.
		/// </summary>
		private Material _materialInstance;

		#endregion

		#region --------------------------------------------------- Serialize

		[SerializeField]
		private Image loadingImage;

		[SerializeField]
		private float animationTime;

		[SerializeField]
		private bool cacheAnimationTime;
		/// <summary>
		/// The reciprocal of animationTime, computed once in Init. For example, 0.5 seconds gives
		/// 2, so 0.25 seconds elapsed gives a lerp factor of 0.5.
		/// </summary>
		private float cachedAnimationTime;

		//shader parameters
		private float initialCutoffValue;
		/// <summary>
		/// Last value written to "_Cutoff". A new animation starts from it, so an EndLoading at 0.4
		/// runs from 0.4 to 1 over the full animationTime.
		/// </summary>
		private float currentCutoffValue;
		private float finalCutoffValue;
		private float currentAnimationTime;

		[Header("Shader parans")]
		public LoadingTransitionShaderParams AppearParams;
		public LoadingTransitionShaderParams DisappearParams;

		private float grayscaleAmount;
		private float burnAmount;
		private float smoothAmount;

		#endregion

		#region ---------------------------------------------------- Injects

		[Inject]
		public LevelLoadedCallback LevelLoadedCallback { get; set; }

		/// <summary>
		/// Stops a second Init from adding the level listener twice and replacing the material copy
		/// again.
		/// </summary>
		private bool wasInitialized;

		/// <summary>
		/// Counts frames since the last Begin or End call; the first three frames do not advance
		/// the animation.
		/// </summary>
		private int skippedFrames;

		#endregion

		#region ----------------------------------------------- Initialization

		[PostConstruct]
		public void Init()
		{
			if (wasInitialized)
			{
				return;
			}

			wasInitialized = true;

			_materialInstance = Instantiate(loadingImage.material);
			loadingImage.material = _materialInstance;

			LevelLoadedCallback.AddListener(OnLevelLoaded);

			cachedAnimationTime = (1f / animationTime);

			loadingImage.enabled = true;

			initialCutoffValue = 0f;
			currentCutoffValue = 0f;
			finalCutoffValue = 0f;
			currentAnimationTime = 0f;

			UpdateShaderValue();

			// Disabled right away, so Update does nothing until BeginLoading or EndLoading enables
			// it.
			enabled = false;
		}

		protected override void OnDestroy()
		{
			LevelLoadedCallback.RemoveListener(OnLevelLoaded);
			base.OnDestroy();
		}

		#endregion

		#region --------------------------------------------------- Animation

		private void SetParams(LoadingTransitionShaderParams pParams)
		{
			grayscaleAmount = pParams.grayscaleAmount;
			burnAmount = pParams.burnAmount;
			smoothAmount = pParams.smoothAmount;
		}

		private void OnLevelLoaded(string pScene)
		{
			// Only these two scene names skip the disappear animation; any other loaded scene
			// starts EndLoading.
			if (pScene == "Loading" || pScene == "Init")
			{
				return;
			}
			EndLoading();
		}

		public void BeginLoading()
		{
			loadingImage.enabled = true;
			finalCutoffValue = 0;
			initialCutoffValue = currentCutoffValue;
			currentAnimationTime = 0f;
			transitionEndCallback = BeginTransitionComplete;
			UpdateShaderValue();
			skippedFrames = 0;

			SetParams(AppearParams);

			enabled = true;
		}

		public void EndLoading()
		{
			loadingImage.enabled = true;
			finalCutoffValue = 1;
			initialCutoffValue = currentCutoffValue;
			currentAnimationTime = 0f;
			transitionEndCallback = EndTransitionComplete;
			UpdateShaderValue();
			skippedFrames = 0;

			SetParams(DisappearParams);

			enabled = true;
		}

		/// <summary>
		/// Unscaled time keeps the animation running when Time.timeScale is 0. The first three
		/// frames after a start are skipped, so time only begins to build up on the fourth frame.
		/// </summary>
		private void Update()
		{
			if (skippedFrames < 3)
			{
				skippedFrames++;
				return;
			}

			currentAnimationTime += Time.unscaledDeltaTime;
			// Time is clamped to animationTime. The completion method then writes the final shader
			// value with a factor of exactly 1 before it disables the component.
			if (currentAnimationTime >= animationTime)
			{
				currentAnimationTime = animationTime;
				transitionEndCallback();
			}
			else
			{
				UpdateShaderValue();
			}
		}

		private void UpdateShaderValue()
		{
			if (cacheAnimationTime)
			{
				// Example: with initial 0, final 1, animationTime 2 and 0.5 seconds elapsed, the
				// factor is 0.25 and the cutoff is 0.25.
				currentCutoffValue = Mathf.Lerp(initialCutoffValue, finalCutoffValue, currentAnimationTime * cachedAnimationTime);
			}
			else
			{
				currentCutoffValue = Mathf.Lerp(initialCutoffValue, finalCutoffValue, currentAnimationTime / animationTime);
			}

			_materialInstance.SetFloat("_Cutoff", currentCutoffValue);
			_materialInstance.SetFloat("_FireBorder", burnAmount);
			_materialInstance.SetFloat("_Smooth", smoothAmount);
			// Grayscale follows the cutoff plus an offset; a cutoff of 0.3 with amount 0.1 writes
			// 0.4. An amount of zero or less writes 0.
			if (grayscaleAmount > 0)
			{
				_materialInstance.SetFloat("_Grayscale", currentCutoffValue + grayscaleAmount);
			}
			else
			{
				_materialInstance.SetFloat("_Grayscale", 0);
			}
		}

		private void BeginTransitionComplete()
		{
			// Disabled first, so Update stops before the action runs, even if the action starts a
			// new animation.
			enabled = false;
			UpdateShaderValue();
			if (OnBeginTransitionComplete != null)
			{
				OnBeginTransitionComplete();
			}
		}

		private void EndTransitionComplete()
		{
			enabled = false;
			UpdateShaderValue();
			// The image is hidden only after the disappear animation; the appear animation leaves
			// it visible.
			loadingImage.enabled = false;

			if (OnEndTransitionComplete != null)
			{
				OnEndTransitionComplete();
			}
		}

		#endregion
	}
}
