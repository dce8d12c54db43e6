/*
 * Slide-in panel for the selected stage, showing its title, stars, enemies and challenges.
 * Continue goes straight to the dialog's callback, and OnClose tells the dialog when the panel
 * closes itself. ShowWithData fills the panel and slides it in. OnPressClose notifies the dialog,
 * forgets the stage and slides out. The dialog also calls PlayHideAnimation directly when the
 * whole screen leaves.
 */
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.UserInterface.Widgets;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using Core.Localization;
using TMPro;
using ElroRia.Hellraiser.Localization.Helpers;
using DG.Tweening;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
	public class AdventureModeStageDetailsWidget : Widget
	{
		[SerializeField] TextMeshProUGUI txtStageName;
		[SerializeField] TextMeshProUGUI txtOpponents;
		[SerializeField] TextMeshProUGUI txtChallenges;

		// Screen moves on Tween
		[SerializeField] RectTransform _movingContent;
		float hidingX = -1500;
		float showingX = 0f;
		float _tweenDuration = .4f;
		Ease _tweenEase = Ease.OutCubic;
		Tween contentTween;

		SimpleCharListWidget _simpleCharListWidget;
		StageStarsWidget _stageStarsWidget;
		ChallengesWidget _challengesWidget;

		UIButton _closeButton;

		StageVO _currentStage;
		Action OnClose;

		/// <summary>
		/// Starts parked at x -1500 so the first show slides in.
		/// </summary>
		protected void Awake()
		{
			_movingContent.anchoredPosition = new Vector2(hidingX, _movingContent.anchoredPosition.y);
		}

		public void Initialize(UnityAction pOnPressContinue, Action pOnClose)
		{
			OnClose = pOnClose;

			_closeButton = GetButtonByContainerName("CloseButton");
			_closeButton.onClick.AddListener(OnPressClose);

			UIButton continueButton = GetButtonByContainerName("ContinueButton");
			continueButton.text = Localize.Text("adventure_mode_continue_button");
			continueButton.onClick.AddListener(pOnPressContinue);
			_stageStarsWidget = GetWidgetInstance<StageStarsWidget>();
			_simpleCharListWidget = GetWidgetInstance<SimpleCharListWidget>();
			_simpleCharListWidget.Initialize(null);

			_challengesWidget = GetWidgetInstance<ChallengesWidget>();

			txtChallenges.text = Localize.Text("adventure_mode_challenges_title");
			txtOpponents.text = Localize.Text("adventure_mode_opponents_title");
		}

		public void ShowWithData(StageVO pStage)
		{
			// This is a reference check: choosing the stage already shown neither refills the
			// panel nor replays the slide. OnPressClose clears _currentStage so the same stage can
			// be shown again.
			if (_currentStage == pStage) return;

			_currentStage = pStage;

			_stageStarsWidget.ConfigStars(_currentStage.OwnedStars, _currentStage.MaxStars);

			txtStageName.text = LocalizeHelper.StageTitle(_currentStage.WorldID, _currentStage.ID);

			_simpleCharListWidget.ShowWithActorVOs(_currentStage.EnemyVOs);
			// Runs after the enemy list is filled so the icons found include this stage's.
			// GetComponentsInChildren without arguments skips inactive icons.
			HideEnemyLevel();
			PlayShowAnimation();

			List<ChallengeState> challengeStates = new List<ChallengeState>();
			for (int i = 0; i < _currentStage.Challenges.Count; i++)
			{
				ChallengeVO challenge = _currentStage.Challenges[i];
				// Each challenge becomes one ChallengeState in the Bullet display state, kept in
				// the stage's order.
				ChallengeState state = new ChallengeState 
				{
					Challenge = challenge,
					DisplayState = EChallengeDisplayState.Bullet
				};

				challengeStates.Add(state);
			}
			_challengesWidget.SetData(challengeStates);
		}

		void HideEnemyLevel()
		{
			CharacterIconWidget[] charIcons = GetComponentsInChildren<CharacterIconWidget>();

			for(int i = 0; i < charIcons.Length; i++)
			{
				charIcons[i].HideLevelText();
			}
		}

		void PlayShowAnimation()
		{
			if (contentTween != null && contentTween.IsPlaying())
			{
				contentTween.Kill();
			}
			contentTween = _movingContent.DOAnchorPosX(showingX, _tweenDuration).SetEase(_tweenEase).OnComplete(OnShowAnimationEnded);

		}

		void OnShowAnimationEnded()
		{
			// Re-enabled only when the slide-in finishes. PlayHideAnimation hides it at the start
			// of a slide-out.
			_closeButton.gameObject.SetActive(true);
			contentTween = null;
		}

		public void PlayHideAnimation()
		{
			if (contentTween != null && contentTween.IsPlaying())
			{
				contentTween.Kill();
			}
			_closeButton.gameObject.SetActive(false);
			contentTween = _movingContent.DOAnchorPosX(hidingX, _tweenDuration).SetEase(_tweenEase).OnComplete(OnHideAnimationEnded);
		}

		void OnHideAnimationEnded()
		{
			contentTween = null;
		}

		public void OnPressClose()
		{
			// With no stage shown this does nothing, so repeated presses are ignored. OnClose runs
			// first so the dialog clears its selection before the slide-out starts.
			if (_currentStage == null) return;
			if (OnClose != null)
			{
				OnClose();
			}
			_currentStage = null;
			PlayHideAnimation();
		}
	}
}
