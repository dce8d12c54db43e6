/*
 * Drives the stage list screen for one adventure mode world. Initialize sets up the header, the
 * stage details panel and the world reward widget, slides the content in and starts the stage
 * list, which pulls its rows through the IContentFiller methods. Picking an unlocked row stores
 * its index in _selectedIndex and opens the details panel. Continue opens team management, and its
 * play callback starts that stage. Reward collection registers a pair of success and failure
 * listeners just before sending the server request, and the reply removes them again.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using TMPro;
using DG.Tweening;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog
{
	public class AdventureModeDialog : AViewController<AdventureModeDialogVO>, IContentFiller
	{
		[SerializeField] ListScrollRect _stageListScrollRect;
		[SerializeField] AdventureModeStageEntry _adventureModeStageEntryPrefab;

		// Screen moves on Tween
		[SerializeField] RectTransform _movingContent;
		/// <summary>
		/// Off-screen x for _movingContent. Awake parks the content here so the show tween slides
		/// it from -1500 to showingX.
		/// </summary>
		float hidingX = -1500;
		float showingX = 0f;
		float _tweenDuration = .4f;
		Ease _tweenEase = Ease.OutCubic;
		/// <summary>
		/// Holds the running slide, or null once a show completes. Each new slide kills a playing
		/// one first, so two tweens don't drive the same x at once.
		/// </summary>
		Tween contentTween;

		// World Details
		AdventureModeStageDetailsWidget _adventureModeStageDetailsWidget;
		AdventureModeWorldRewardWidget _adventureModeWorldReward;

		//Selection
		int _selectedIndex = -1;

		[Inject]
		public AdventureModeCallbacks AdventureModeCallbacks { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		[Inject]
		public StartAdventureModeStageSignal StartAdventureModeStageSignal { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		protected override void Awake()
		{
			base.Awake();
			_movingContent.anchoredPosition = new Vector2(hidingX, _movingContent.anchoredPosition.y);
		}

		/// <summary>
		/// The header key is built from the world ID, so world 3 reads "world_3_title".
		/// _selectedIndex is still -1 here, so rows built now start unselected.
		/// </summary>
		public override void Initialize()
		{
			GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("world_" + Properties.World.ID + "_title"), null, null);

			_adventureModeStageDetailsWidget = GetWidgetInstance<AdventureModeStageDetailsWidget>();
			_adventureModeStageDetailsWidget.Initialize(OnPressContinue, OnCloseDetails);

			_adventureModeWorldReward = GetWidgetInstance<AdventureModeWorldRewardWidget>();
			_adventureModeWorldReward.Initialize(OnCollectReward);
			_adventureModeWorldReward.UpdateData(Properties.World.WorldCompletionRewards, Properties.World.OwnedStarsCount);

			PlayShowAnimation();

			_stageListScrollRect.Initialize();

			// Go to last stage played
			HighlightLastStage();
		}

		/// <summary>
		/// Picks the first stage, in list order, whose IsDefeated is false. With stages defeated,
		/// defeated and undefeated, it scrolls to index 2. If every stage is defeated, nothing is
		/// scrolled or highlighted.
		/// </summary>
		void HighlightLastStage()
		{
			int lastStagePlayedIndex = -1;
			for (int i = 0; i < Properties.World.Stages.Count; i++)
			{
				StageVO stage = Properties.World.Stages[i];
				if (!stage.IsDefeated)
				{
					lastStagePlayedIndex = i;
					break;
				}
			}
			if (lastStagePlayedIndex < 0) return;

			_stageListScrollRect.GoToListItem(lastStagePlayedIndex);

			// Only rows in VisibleItems after the scroll are checked, so if the target row isn't
			// among them, no row blinks.
			for (int i = 0; i < _stageListScrollRect.VisibleItems.Count; i++)
			{
				ListScrollRect.ListItemInfo itemInfo = _stageListScrollRect.VisibleItems[i];
				if (itemInfo.index == lastStagePlayedIndex)
				{
					AdventureModeStageEntry itemWidget = itemInfo.obj.GetComponent<AdventureModeStageEntry>();
					itemWidget.StartBlinking();
				}
			}
		}

		/// <summary>
		/// Needs _selectedIndex to be a valid stage index. The details panel's Continue button
		/// calls this, and OnSelectStage sets the index before that panel is shown.
		/// </summary>
		void OnPressContinue()
		{
			StageAddress stageAddress = Properties.World.Stages[_selectedIndex].StageAddress;

			UiManager.Show(UiElementNames.TEAM_MANAGEMENT_DIALOG, new TeamSelectionDialog.TeamManagementDialogVO(stageAddress, OnTeamFormationPlayClicked, null, Properties.World.Stages[_selectedIndex].EnemyVOs, LocalizeHelper.StageTitle(Properties.World.Stages[_selectedIndex].WorldID, Properties.World.Stages[_selectedIndex].ID)));
		}

		/// <summary>
		/// Reads _selectedIndex again so the stage started is the one currently selected. It stores
		/// its difficulty as the last played difficulty and resets the formation index to 0 before
		/// dispatching.
		/// </summary>
		void OnTeamFormationPlayClicked(Account.VOs.Currency expectedHC1Compensation)
		{
			StageAddress stageAddress = Properties.World.Stages[_selectedIndex].StageAddress;

			IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
			accountPreferenceModel.SetIntWithSync(EPreferenceKey.LastPlayedDificulty, (int)stageAddress.Difficulty);

			HeroesInventoryModel.SetFormationIndex(0);
			StartAdventureModeStageSignal.Dispatch(stageAddress, expectedHC1Compensation);
		}

		/// <summary>
		/// Listeners are added before the request goes out so the reply can't arrive unheard. Each
		/// handler removes both of them, so a reply leaves none behind for the next collect.
		/// </summary>
		void OnCollectReward(WorldCompletionRewardVO rewardToCollect)
		{
			AdventureModeCallbacks.AdventureModeCollectFailCallback.AddListener(OnCollectRewardFailed);
			AdventureModeCallbacks.AdventureModeCollectSuccessfulCallback.AddListener(OnCollectRewardSuccessful);

			SendProtoNetMessageSignal.Dispatch(CollectAdventureModeRewardServerCommand.CreateRequest(Properties.World, rewardToCollect));
		}

		void OnCollectRewardSuccessful(ConsolidatedRewardVO reward)
		{
			AdventureModeCallbacks.AdventureModeCollectFailCallback.RemoveListener(OnCollectRewardFailed);
			AdventureModeCallbacks.AdventureModeCollectSuccessfulCallback.RemoveListener(OnCollectRewardSuccessful);

			// Re-reads the world's rewards and star count, so the widget shows whichever reward is
			// first uncollected in the world data now, or the all-collected state.
			_adventureModeWorldReward.UpdateData(Properties.World.WorldCompletionRewards, Properties.World.OwnedStarsCount);

			UiManager.Show(UiElementNames.MULTIPLE_REWARD_POPUP, new Dialogs.RewardDialog.MultipleRewardPopupVO(reward, "rewardDialog_title"));
		}

		void OnCollectRewardFailed(ErrorCodes errorCode)
		{
			AdventureModeCallbacks.AdventureModeCollectFailCallback.RemoveListener(OnCollectRewardFailed);
			AdventureModeCallbacks.AdventureModeCollectSuccessfulCallback.RemoveListener(OnCollectRewardSuccessful);

			UiManager.Show(UiElementNames.ERROR_POPUP, new Dialogs.ErrorDialog.ErrorPopupVO(errorCode));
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
			contentTween = null;
		}

		void PlayHideAnimation()
		{
			if (contentTween != null && contentTween.IsPlaying())
			{
				contentTween.Kill();
			}
			// The dialog closes itself in OnHideAnimationEnded once this slide finishes. The
			// details panel slides out at the same time.
			contentTween = _movingContent.DOAnchorPosX(hidingX, _tweenDuration).SetEase(_tweenEase).OnComplete(OnHideAnimationEnded);
			_adventureModeStageDetailsWidget.PlayHideAnimation();
		}

		void OnHideAnimationEnded()
		{
			UiManager.Close(this);
		}

		/// <summary>
		/// Back first closes an open details panel. Only when no stage is selected does it deselect
		/// the world.
		/// </summary>
		public override void OnBackClick()
		{
			if (_selectedIndex >= 0)
			{
				_adventureModeStageDetailsWidget.OnPressClose();
			}
			else
			{
				Properties.AdventureModeController.DeSelectWorld();
			}
		}

		public void CloseDialog(bool pAnimate)
		{
			if (pAnimate)
			{
				PlayHideAnimation();
			}
			else
			{
				UiManager.Close(this);
			}
		}

		/// <summary>
		/// This does not remove the view. It only asks the controller to deselect the world. Within
		/// this class, removal happens in CloseDialog or after the hide tween.
		/// </summary>
		public override void Close()
		{
			Properties.AdventureModeController.DeSelectWorld();
		}

		/// <summary>
		/// The details panel calls this when it closes. No row index equals -1, so visible rows
		/// lose their highlight here, and rows later refreshed by GetListItem stay unselected.
		/// </summary>
		void OnCloseDetails()
		{
			_selectedIndex = -1;
			for (int i = 0; i < _stageListScrollRect.VisibleItems.Count; i++)
			{
				ListScrollRect.ListItemInfo itemInfo = _stageListScrollRect.VisibleItems[i];
				AdventureModeStageEntry itemWidget = itemInfo.obj.GetComponent<AdventureModeStageEntry>();
				itemWidget.MarkSelected(false);
			}
		}

		/// <summary>
		/// Every row built in GetListItem is given this callback, and rows ignore clicks on locked
		/// stages. MarkSelected also stops any blink, so selecting ends the last-stage highlight on
		/// visible rows.
		/// </summary>
		void OnSelectStage(StageVO stage, int index)
		{
			_adventureModeStageDetailsWidget.ShowWithData(stage);
			_selectedIndex = index;

			for (int i = 0; i < _stageListScrollRect.VisibleItems.Count; i++)
			{
				ListScrollRect.ListItemInfo itemInfo = _stageListScrollRect.VisibleItems[i];
				AdventureModeStageEntry itemWidget = itemInfo.obj.GetComponent<AdventureModeStageEntry>();
				itemWidget.MarkSelected(itemInfo.index == _selectedIndex);
			}
		}

		#region IContentFiller

		/// <summary>
		/// When obj is null, a new row is built from the prefab and wired to OnSelectStage.
		/// Otherwise the given object is refreshed in place. Selection is reapplied on every call
		/// so a reused row never keeps another stage's highlight.
		/// </summary>
		public GameObject GetListItem(int index, int itemType, GameObject obj)
		{
			AdventureModeStageEntry itemWidget;
			if (obj == null)
			{
				itemWidget = Instantiate(_adventureModeStageEntryPrefab);
				itemWidget.Initialize(OnSelectStage);
				obj = itemWidget.gameObject;
			}
			else
			{
				itemWidget = obj.GetComponent<AdventureModeStageEntry>();
			}

			itemWidget.UpdateData(Properties.World.Stages[index], index);
			itemWidget.MarkSelected(index == _selectedIndex);

			return obj;
		}

		public int GetItemCount()
		{
			return Properties.World.StageCount;
		}

		public int GetItemType(int index)
		{
			return 0;
		}

		#endregion
	}
}
