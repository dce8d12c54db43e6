/*
 * Shows progress toward a world's next uncollected completion reward, or an all-collected state
 * when none remain. Once the star count reaches the reward's threshold, the collect button and
 * bubble appear and the chest shakes in a loop. A click hands the displayed reward to the callback
 * given to Initialize.
 */
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog
{
	public class AdventureModeWorldRewardWidget : Widget
	{
		/// <summary>
		/// Indexed by the shown reward's position in the reward list, so it needs at least as many
		/// sprites as there are rewards.
		/// </summary>
		[SerializeField] Sprite[] chestImages;
		[SerializeField] Slider _progressSlider;
		[SerializeField] TextMeshProUGUI _txtStarProgress;
		[SerializeField] GameObject _allCompletedGO;
		[SerializeField] GameObject _rewardGO;
		[SerializeField] Image _rewardChest;
		[SerializeField] GameObject _collectBubbleGO;
		[SerializeField] Animation _collectBubbleAnimation;

		UIButton _btnCollect;

		Action<WorldCompletionRewardVO> OnCollect;
		WorldCompletionRewardVO _currentDisplayingReward;
		SimpleCharListWidget _simpleCharListWidget;

		Tweener _shakeTween;
		float duration = 1.5f;
		float delay = 1f;
		Vector2 strength = new Vector2(15, 15);
		int vibratio = 100;

		public void Initialize(Action<WorldCompletionRewardVO> OnCollectCallback)
		{
			OnCollect = OnCollectCallback;
			_btnCollect = GetButtonByContainerName("CollectButton");
			_btnCollect.onClick.AddListener(OnCollectClick);
		}

		void OnCollectClick()
		{
			if (OnCollect != null && _currentDisplayingReward != null)
			{
				OnCollect(_currentDisplayingReward);
			}
		}

		/// <summary>
		/// Scans in list order. With rewards collected, uncollected and uncollected, the second is
		/// shown using chestImages[1].
		/// </summary>
		public void UpdateData(List<WorldCompletionRewardVO> worldCompletionRewards, int totalWorldStars)
		{
			for (int i = 0; i < worldCompletionRewards.Count; i++)
			{
				WorldCompletionRewardVO reward = worldCompletionRewards[i];

				if (!reward.Collected)
				{
					ShowReward(reward, totalWorldStars, i);
					return;
				}
			}

			ShowAllCollected();
		}

		void ShowAllCollected()
		{
			_currentDisplayingReward = null;

			_allCompletedGO.SetActive(true);
			_rewardGO.SetActive(false);
			_collectBubbleGO.SetActive(false);

			_txtStarProgress.text = Localize.Text("adventuremode_all_world_reward_collected");
		}

		void ShowReward(WorldCompletionRewardVO reward, int totalWorldStars, int index)
		{
			_currentDisplayingReward = reward;

			_rewardChest.sprite = chestImages[index];

			_allCompletedGO.SetActive(false);
			_rewardGO.SetActive(true);
			// With 12 stars toward 20, the slider reads 0.6 and the text 12/20. At 20 or more,
			// showCollect is true.
			_progressSlider.value = (float)totalWorldStars / (float)_currentDisplayingReward.StarsToComplete;
			_txtStarProgress.text = totalWorldStars + "/" + _currentDisplayingReward.StarsToComplete + " <sprite name=inline_icons_stagestar>";
			
			bool showCollect = totalWorldStars >= _currentDisplayingReward.StarsToComplete;

			// Any earlier shake is killed before deciding again, so a reward that can't be
			// collected yet doesn't keep shaking. OnKillShake puts the chest back at rest.
			if (_shakeTween != null)
			{
				_shakeTween.Kill();
			}
			_btnCollect.gameObject.SetActive(showCollect);

			_collectBubbleGO.SetActive(showCollect);
			if (showCollect)
			{
				PlayShakeChestAnimation();

				_collectBubbleAnimation.Rewind();
				_collectBubbleAnimation.Play();
			}
		}

		void PlayShakeChestAnimation()
		{
			// After a 1 s delay, shakes for 1.5 s with strength 15 on each axis, vibrato 100,
			// randomness 90 and fade-out. It then restarts itself from OnComplete, looping until
			// killed.
			_shakeTween = _rewardChest.rectTransform.DOShakePosition(duration, strength, vibratio, 90, false, true).SetDelay(delay).OnComplete(PlayShakeChestAnimation).OnKill(OnKillShake);
		}

		void OnKillShake()
		{
			// Unity's null check skips the reset once the image is destroyed, as it may be when
			// OnDestroy kills the tween.
			if (_rewardChest != null)
			{
				_rewardChest.rectTransform.anchoredPosition = new Vector2(0, 0);
				_rewardChest.rectTransform.localEulerAngles = new Vector3(0, 0, 0);
			}
		}

		void OnDestroy()
		{
			if (_shakeTween != null)
			{
				_shakeTween.Kill();
			}
		}
	}
}
