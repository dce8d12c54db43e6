/*
 * One row of the stage list, showing the stage number and title, lock and boss markers, and either
 * the earned stars or the first potential first-time reward. A click on an unlocked stage reports
 * the stored stage and index to the dialog's callback. MarkSelected toggles the selection frame
 * and stops the looping blink that StartBlinking runs.
 */
using DG.Tweening;
using Core.Localization;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.UserInterface.Widgets;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
	public class AdventureModeStageEntry : UIListEntry
	{
		[SerializeField] TextMeshProUGUI txtStageName;
		[SerializeField] TextMeshProUGUI txtStageNumber;

		[SerializeField] GameObject _bossHighlight;
		[SerializeField] GameObject _selectedHighlight;
		[SerializeField] Image _blinkHighlight;
		[SerializeField] GameObject _lockedHighlight;

		Action<StageVO, int> OnSelect;
		StageVO myStage;
		int myIndex = -1;

		StageStarsWidget _starsWidget;
		PotencialRewardWidget _rewardWidget;

		float _blinkDuration = 0.4f;
		/// <summary>
		/// Both colours share the same green and differ only in alpha, so the blink fades the
		/// highlight between opaque and transparent.
		/// </summary>
		Color _showingColor = new Color(0.6784314f, 1f, 0.36078432f, 1f);
		Color _hiddingColor = new Color(0.6784314f, 1f, 0.36078432f, 0f);

		Tweener _blinkTween;

		/// <summary>
		/// Initialize must run first, since this uses the star and reward widgets it fetches.
		/// </summary>
		public void UpdateData(StageVO stageVO, int index)
		{
			myStage = stageVO;
			myIndex = index;

			// IDs count from 0, so stage ID 0 is labelled 1.
			txtStageNumber.text = (stageVO.ID + 1).ToString();
			txtStageName.text = LocalizeHelper.StageTitle(stageVO.WorldID, stageVO.ID);

			// Stars replace the reward preview once the first-play reward has been collected.
			if (stageVO.IsFirstPlayRewardCollected)
			{
				_starsWidget.gameObject.SetActive(true);
				_starsWidget.ConfigStars(stageVO.OwnedStars, stageVO.MaxStars);

				_rewardWidget.gameObject.SetActive(false);
			}
			else
			{
				_starsWidget.gameObject.SetActive(false);
				_rewardWidget.gameObject.SetActive(true);
				
				if (stageVO.FirstTimeRewards.potentialProducts.Count > 0)
				{
					_rewardWidget.SetData(stageVO.FirstTimeRewards.potentialProducts[0]);
				}
			}

			_lockedHighlight.gameObject.SetActive(stageVO.IsLocked);
			_bossHighlight.SetActive(stageVO.IsBoss);
		}

		public void OnSelectButtonClick()
		{
			if (myStage.IsLocked) return;

			if (OnSelect != null)
			{
				OnSelect(myStage, myIndex);
			}
		}

		public void Initialize(Action<StageVO, int> pOnSelectAction)
		{
			OnSelect = pOnSelectAction;
			_starsWidget = GetWidgetInstance<StageStarsWidget>();
			_rewardWidget = GetWidgetInstance<PotencialRewardWidget>();
		}

		/// <summary>
		/// The dialog calls this on every refresh, selection and deselection, so a blink ends
		/// whenever the row is reused or reselected.
		/// </summary>
		public void MarkSelected(bool selected)
		{
			_selectedHighlight.gameObject.SetActive(selected);
			StopBlinking();
		}

		void OnDestroy()
		{
			if (_blinkTween != null)
			{
				_blinkTween.Kill();
			}
		}

		void StopBlinking()
		{
			if (_blinkTween != null)
			{
				_blinkTween.Kill();
			}
			_blinkHighlight.gameObject.SetActive(false);
		}

		public void StartBlinking()
		{
			_blinkHighlight.gameObject.SetActive(true);

			// Each half takes 0.4 s: a fade to transparent here, then back to opaque in
			// OnBlinkCompleted, which calls StartBlinking again. This gives a 0.8 s loop until
			// killed.
			_blinkTween = _blinkHighlight.DOColor(_hiddingColor, _blinkDuration).OnComplete(OnBlinkCompleted);
		}

		private void OnBlinkCompleted()
		{
			_blinkTween = _blinkHighlight.DOColor(_showingColor, _blinkDuration).OnComplete(StartBlinking);
		}
	}
}
