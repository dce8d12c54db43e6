/*
 * Animates a player level and XP bar. Initialize shows a fixed level, XP text and slider fill.
 * UpdateXPBar either starts the fill at once or first launches icon images that spread out from
 * collectionPosition and then fly to iconImage. When the icon with index 0 lands, the slider fills
 * to full and restarts once per level gained until startLevel reaches endLevel, while a coroutine
 * counts the XP text up each frame. The level, XP and threshold fields are written by UpdateXPBar
 * and advanced by tween callbacks, so they must be set before StartUpdateXPBarAnimation runs.
 * OnDestroy kills the stored tweens and stops the COLLECTION_MAP coroutine group.
 */
using Core.Localization;
using DG.Tweening;
using ElroRia.UserInterface.Widgets;
using System.Collections;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
	public class PlayerXPBarWidget : Widget
	{
		[SerializeField] private Image xpImagePrefab;	
		[SerializeField] private Image iconImage;
		[SerializeField] private Slider playerXPSlider;
		[SerializeField] private TextMeshProUGUI playerLevelTextField;
		[SerializeField] private TextMeshProUGUI progressXPTextField;
		[SerializeField] private GameObject BackGroundImage;
		
		[Header("Tween Tweeking")]
		[SerializeField] private float xpBarTweenDuration = 1f;
		[SerializeField] private float iconSpreadTweenDuration = 0.2f;
		[SerializeField] private float iconsMoveToBarTweenDuration = 1.5f;
		[SerializeField] private float iconsSpreadDistance = 0.1f;
		/// <summary>
		/// Although it is a float, it only serves as the loop bound in UpdateXPBar; the default 10
		/// creates icons with indices 0 to 9.
		/// </summary>
		[SerializeField] private float iconAmountToCreate = 10f;
		[SerializeField] private Ease iconSpreadEasing;
		[SerializeField] private Ease iconMoveToBarEasing;
		[SerializeField] private float barIconBounceTweenDuration = 0.1f;

		private Tweener barTween;
		private Tweener iconTweener;
		public Vector3 collectionPosition;


		/// <summary>
		/// Text counter steps per second of bar tween; with xpBarTweenDuration 1 the count reaches
		/// its target in at most about 30 frames.
		/// </summary>
		private float barNumbersSpeed =30f;

		private long startLevel;
		private long endLevel;
		private long newXP;
		private long nextLevelXP;
		private long currentXP;
		private long oldXP;

		/// <summary>
		/// Each icon tween is stored here so that OnDestroy can kill tweens still running.
		/// </summary>
		private List<Tweener> allTweeners = new List<Tweener>();
		private Transform _animationParent =null;

		/// <summary>
		/// The nextLevelXP parameter hides the field of the same name, so the field is left
		/// unchanged here and is set only by UpdateXPBar.
		/// </summary>
		public void Initialize(long playerLevel, long pCurrentXP, long nextLevelXP, bool showBackground = true)
		{
			playerLevelTextField.text = playerLevel.ToString();
			BackGroundImage.SetActive(showBackground);
			currentXP = pCurrentXP;

			// At or above the cap the bar shows as full, with a localized max-level text instead
			// of numbers.
			if (playerLevel >= PlayerProfileModel.MAX_PLAYER_LEVEL)
			{
				progressXPTextField.text = Localize.Text("characterManagement_dialog_maxLevelReached");
				playerXPSlider.value = 1;
			}
			else 
			{
				progressXPTextField.text = $"{Localize.Number(currentXP, 0)}/{Localize.Number(nextLevelXP, 0)}";
				// Both values are cast to float, because dividing longs would truncate, e.g. 250
				// of 1000 would give 0 rather than 0.25.
				playerXPSlider.value = (float)currentXP / (float)nextLevelXP;
			}
		}

		private void OnDestroy()
		{
			for (int i = 0; i < allTweeners.Count; i++)
			{
				if (allTweeners[i] != null)
				{
					allTweeners[i].Kill();
				}
			}

			if (barTween != null)
			{
				barTween.Kill();
			}

			if (iconTweener != null)
			{
				iconTweener.Kill();
			}

			CoroutineHelper.StopAll(ECoroutineGroup.COLLECTION_MAP);
		}

		public void SetAnimationParent(RectTransform pAnimationParent)
		{
			_animationParent = pAnimationParent;
		}
		
		private void CreateXPIcon(int index)
		{
			//change sort order by reparrenting
			Image iconImage = Instantiate(xpImagePrefab);
			RectTransform xpIconRectTransform = iconImage.GetComponent<RectTransform>();
			
			//parent and position
			if(_animationParent == null)
			{
				// Without an animation parent the icon becomes a child of this widget.
				xpIconRectTransform.SetParent(transform);
			}
			else
			{
				xpIconRectTransform.SetParent(_animationParent);
			}

			// Scale is reset after reparenting so each icon starts at unit scale, whatever the
			// parent's scale.
			xpIconRectTransform.localScale = Vector3.one;
			xpIconRectTransform.position = collectionPosition;
			// Random offset in x and y of up to plus or minus iconsSpreadDistance world units; z
			// is unchanged.
			Vector3 targetIconPosition = xpIconRectTransform.position + (new Vector3(
			Random.Range(-iconsSpreadDistance, iconsSpreadDistance),
						 Random.Range(-iconsSpreadDistance, iconsSpreadDistance), 0f));
			
			// A delay of up to 0.2 s per icon staggers the spread.
			float randomDelay = Random.Range(0f, 0.2f);
			Tweener tweener = xpIconRectTransform.DOMove(targetIconPosition, iconSpreadTweenDuration).OnComplete(() =>
			{
				OnCompleteAnimationFirstPart(index, xpIconRectTransform);

			}).SetDelay(randomDelay).SetEase(iconSpreadEasing);
			
			allTweeners.Add(tweener);
		}

		private void OnCompleteAnimationFirstPart(int index, RectTransform iconRectTransform)
		{
			// Second stage: the icon flies to the bar icon's world position.
			Tweener tweener2 = iconRectTransform.DOMove(iconImage.rectTransform.position, iconsMoveToBarTweenDuration).SetEase(iconMoveToBarEasing).OnComplete(() =>
			{
				OnTweenEnd(index, iconRectTransform);
			});
			
			allTweeners.Add(tweener2);
		}

		private void OnTweenEnd(int index, RectTransform tweenIconImage)
		{
			Destroy(tweenIconImage.gameObject);
			// Only the icon with index 0 starts the bar fill and bounce; the others are simply
			// destroyed. Because delays are random, it need not be the first to land.
			if (index == 0)
			{
				StartUpdateXPBarAnimation();
				iconImage.transform.localScale = Vector3.one;
				// ResetIconScale runs both on complete and on kill, so the icon ends at unit scale
				// even if the shake is cut short by OnDestroy.
				iconTweener = iconImage.transform.DOShakeScale(barIconBounceTweenDuration, 1.0f, 10, 90, true).OnComplete(ResetIconScale).OnKill(ResetIconScale);
			}
		}

		private void ResetIconScale()
		{
			iconImage.transform.localScale = Vector3.one;
		}

		private void StartUpdateXPBarAnimation()
		{
			// Any running bar tween is killed first, so that only one tween drives the slider.
			if (barTween != null)
			{
				barTween.Kill();
			}

			// Final level reached: fill to the partial ratio newXP/nextLevelXP and count the text
			// from currentXP to newXP.
			if (IsReachLevel(startLevel, endLevel))
			{
				barTween = playerXPSlider.DOValue(((float)newXP / (float)nextLevelXP), xpBarTweenDuration).SetEase(Ease.OutCubic);
				playerLevelTextField.text = endLevel.ToString();
				CoroutineHelper.StopCoroutine(UpdateBarValue(currentXP, newXP), ECoroutineGroup.COLLECTION_MAP);
				CoroutineHelper.StartCoroutine(UpdateBarValue(currentXP, newXP), ECoroutineGroup.COLLECTION_MAP);
			}
			else
			{
				// Target level not reached: fill to full. The callback raises startLevel, resets
				// the slider and currentXP to 0 and recurses. For startLevel 3 and endLevel 5 this
				// gives two full fills, then one partial fill.
				barTween = playerXPSlider.DOValue(1, xpBarTweenDuration).OnComplete(() =>
				{
					startLevel++;
					playerLevelTextField.text = startLevel.ToString();
					playerXPSlider.value = 0;
					currentXP = 0;
					StartUpdateXPBarAnimation();
				}).SetEase(Ease.OutCubic);
				// During intermediate fills the text counts toward nextLevelXP, which is the
				// threshold passed to UpdateXPBar.
				CoroutineHelper.StopCoroutine(UpdateBarValue(currentXP, nextLevelXP), ECoroutineGroup.COLLECTION_MAP);
				CoroutineHelper.StartCoroutine(UpdateBarValue(currentXP, nextLevelXP), ECoroutineGroup.COLLECTION_MAP);
			}
		}

		IEnumerator UpdateBarValue(long from, long to)
		{
			// The per-frame step is rounded up, so it is never zero for a positive gap. For
			// example, 0 to 100 with duration 1 and speed 30 gives 3.33, so the step is 4 and the
			// count takes 25 frames.
			int xpIncreaseAmount = Mathf.CeilToInt((to - from) / (xpBarTweenDuration * barNumbersSpeed));
			// If to is not above from, the loop never runs and the text is left as it is.
			while (from < to)
			{
				from += xpIncreaseAmount;
				// Clamped so that the last frame shows exactly the target.
				if(from > to)
				{
					from = to;
				}
				progressXPTextField.text = $"{Localize.Number(from, 0)}/{Localize.Number(nextLevelXP, 0)}";
				yield return null;
			}
		}

		public void UpdateXPBar(long pStartLevel, long pEndLevel, long pNewXP, long pOldXP, long pNextLevelXP)
		{
			startLevel = pStartLevel;
			endLevel = pEndLevel;
			newXP = pNewXP;
			nextLevelXP = pNextLevelXP; 
			currentXP = pOldXP;
			
			StartUpdateXPBarAnimation();
		}

		public void UpdateXPBar(long pStartLevel, long pEndLevel, long pNewXP, long pOldXP, long pNextLevelXP, Vector3 pCollectPosition)
		{
			startLevel = pStartLevel;
			endLevel = pEndLevel;
			newXP = pNewXP;
			nextLevelXP = pNextLevelXP; 
			collectionPosition = pCollectPosition;
			currentXP = pOldXP;
			// No bar tween starts here; OnTweenEnd starts it when the icon with index 0 reaches
			// the bar.
			for (int i = 0; i < iconAmountToCreate; i++)
			{
				CreateXPIcon(i);
			}
		}
		
		/// <summary>
		/// True once the level being shown has reached or passed the target; the parameters hide
		/// the fields of the same names.
		/// </summary>
		private bool IsReachLevel(long startLevel, long endLevel)
		{
			return startLevel >= endLevel;
		}
	}
}
