/*
 * Shows a player's hero collection map, either the own one or a visited player's, chosen by the
 * IsVisitor flag of the view properties. Initialize picks the collection and profile data for that
 * mode and builds the character list, profile, XP bar and alliance widgets. For the own map it
 * also subscribes to quest and collection-update events so the list refreshes while open. Clicks
 * on hero icons either explain a lock, finish completed star achievements, or open a detail popup;
 * finishing comes back through OnPlayerXPSuccess to update the XP bar. Closing the own map reports
 * all new entries as seen to the server.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.CollectionMap.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
	public class CollectionMapDialog : AViewController<CollectionMapDialogVO>
	{
		[SerializeField]
		private TextMeshProUGUI playerNameTextField;
		
		[SerializeField]
		private RectTransform scrollViewContainer;
		
		[SerializeField]
		private RectTransform endSpacing;
		
		/// <summary>
		/// Icon whose achievements were last sent for finishing. OnPlayerXPSuccess clears its
		/// achievements and uses its position as the XP animation origin.
		/// </summary>
		private CollectionMapCharacterIconWidget lastClickedIcon;
		
		private CollectionMapPlayerProfileWidget _collectionMapPlayerProfileWidget;
		
		private CollectionMapAllianceInfoWidget _collectionMapAllianceInfoWidget;
		
		private CollectionMapCharListWidget _collectionMapCharListWidget;
		
		private CollectionMapVO collectionMapVo;
		
		private PlayerProfileVO playerProfileVo;
		
		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }
		
		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }
		
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public ActiveQuestManager ActiveQuestManager { get; set; }
		
		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		[Inject]
		public PlayerXPHelper PlayerXPHelper { get; set; }

		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		[Inject]
		public PlayerProfileModel PlayerProfileModel { get; set; }

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		public override void Initialize()
		{
			base.Initialize();

			// In visitor mode no listeners are added; quest and collection events only refresh the
			// own map.
			if (Properties.IsVisitor)
			{
				collectionMapVo = CollectionMapModel.VisitorCollectionVO;
				playerProfileVo = PlayerProfileModel.VisitorPlayerProfile;
			}
			else
			{
				collectionMapVo = CollectionMapModel.MyCollectionVO;
				playerProfileVo = PlayerProfileModel.MyPlayerProfile;

				// Quests
				ActiveQuestManager.onAchievementFinished.AddListener(OnAchievementFinished);
				ActiveQuestManager.onAchievementCompleted.AddListener(OnAchievementCompleted);

				CollectionMapCallbacks.UpdateCollectionMapUpdadeSuccessCallback.AddListener(OnCollectionUpdated);
			}
			
			playerNameTextField.text = playerProfileVo.PlayerName;
			
			// Order matters: the profile widget reads owned, total and pie chart data from the
			// character list widget, so the list must exist first.
			CreateCharCollection();
			CreatePlayerProfile();
			CreatePlayerXPBar();
			CreateAllianceWidget();

			// Done after the widgets are created, so the spacer ends up last among its siblings.
			endSpacing.SetAsLastSibling();
			
			endSpacing.gameObject.SetActive(true);
		}

		private void OnClickVisitAlliance()
		{
			// The own alliance is already in the account model and opens at once. A visited
			// player's alliance must be fetched from the server first.
			if (!Properties.IsVisitor)
			{
				Close();
				// Closes this dialog before opening the alliance info dialog for the own alliance.
				UiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG,
					new AllianceInfoDialogVO(AccountDataModel.AllianceModel.AllianceBasicData, EAllianceInfoClickSource.CollectionMap));
			}
			else
			{
				// Both result handlers remove both listeners, so the subscriptions for a request
				// are dropped after its success or its failure.
				AccountCallbacks.OnGetAllianceInfoSuccessCallback.AddListener(OnAllianceInfoLoaded);
				AccountCallbacks.OnGetAllianceInfoFailureCallback.AddListener(OnAllianceInfoFailed);
				
				SendProtoNetMessageSignal.Dispatch(GetAllianceInfoServerCommand.CreateRequest(playerProfileVo.AllianceId));
			}
		}
		
		/// <summary>
		/// Shows the server error in a popup and leaves the dialog open.
		/// </summary>
		private void OnAllianceInfoFailed(ErrorCodes error)
		{
			AccountCallbacks.OnGetAllianceInfoSuccessCallback.RemoveListener(OnAllianceInfoLoaded);
			AccountCallbacks.OnGetAllianceInfoFailureCallback.RemoveListener(OnAllianceInfoFailed);
			
			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
		}
		
		private void OnAllianceInfoLoaded(AllianceBasicDataVO allianceBasicDataVo)
		{
			// Close runs before the alliance dialog opens.
			Close();
			AccountCallbacks.OnGetAllianceInfoSuccessCallback.RemoveListener(OnAllianceInfoLoaded);
			AccountCallbacks.OnGetAllianceInfoFailureCallback.RemoveListener(OnAllianceInfoFailed);
			
			UiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG,
				new AllianceInfoDialogVO(allianceBasicDataVo, EAllianceInfoClickSource.CollectionMap));
		}

		protected override void OnDestroy()
		{
			// Removed unconditionally, including in visitor mode, where they were never added.
			ActiveQuestManager.onAchievementFinished.RemoveListener(OnAchievementFinished);
			ActiveQuestManager.onAchievementCompleted.RemoveListener(OnAchievementCompleted);
			
			CollectionMapCallbacks.UpdateCollectionMapUpdadeSuccessCallback.RemoveListener(OnCollectionUpdated);
			
			base.OnDestroy();
		}
		
		// Quests
		private void OnAchievementCompleted(ActiveQuestVO obj)
		{
			// Both quest events reload the full list of completed achievements rather than using
			// the passed item.
			List<ActiveQuestVO> achievements = ActiveQuestManager.GetAllCompletedAchievements();
			_collectionMapCharListWidget.UpdateAchievements(achievements);
		}

		private void OnAchievementFinished(string obj)
		{
			List<ActiveQuestVO> achievements = ActiveQuestManager.GetAllCompletedAchievements();
			_collectionMapCharListWidget.UpdateAchievements(achievements);
		}

		private void OnCollectionUpdated(List<CollectionMapEntry> changedEntries)
		{
			_collectionMapCharListWidget.UpdadeEntries(changedEntries);
		}
	   
		private void CreateCharCollection()
		{
			// Stays null for visitors; only the own map gets completed achievements.
			List<ActiveQuestVO> completedAchievements = null;

			if (!Properties.IsVisitor)
			{
				completedAchievements = ActiveQuestManager.GetAllCompletedAchievements();
			}
			
			_collectionMapCharListWidget = this.GetWidgetInstance<CollectionMapCharListWidget>();
			CharCollectionPropertiesVO vo = new CharCollectionPropertiesVO(collectionMapVo, ActorsBalancingModel, scrollViewContainer,
																		   OnClickIconCallback, completedAchievements);
			_collectionMapCharListWidget.Initialize(vo);
		}

		private void CreatePlayerProfile()
		{
			_collectionMapPlayerProfileWidget = this.GetWidgetInstance<CollectionMapPlayerProfileWidget>();
			_collectionMapPlayerProfileWidget.Initialize(playerProfileVo,
														 _collectionMapCharListWidget.GetOwned(),
														 _collectionMapCharListWidget.GetTotal(),
														 _collectionMapCharListWidget.GetPieChartInformation());
		}

		private void CreatePlayerXPBar()
		{
			// Visitors see the visited player's level and XP from the profile; the own map uses
			// the account model's values.
			if (Properties.IsVisitor)
			{
				UiManager.GetUIView<MainStatusBarPanel>(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE).
				InitializePlayerXpBar(playerProfileVo.PlayerLevel, playerProfileVo.PlayerXP,
									  PlayerXPHelper.GetXPForNextLevel(playerProfileVo.PlayerLevel));
			}
			else
			{
				UiManager.GetUIView<MainStatusBarPanel>(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE).
				InitializePlayerXpBar(AccountDataModel.PlayerLevel, AccountDataModel.XP,
									  PlayerXPHelper.GetXPForNextLevel(AccountDataModel.PlayerLevel));
			}
		}
		
		private void CreateAllianceWidget()
		{
			_collectionMapAllianceInfoWidget = this.GetWidgetInstance<CollectionMapAllianceInfoWidget>();

			// A null AllianceId means no alliance, and the whole widget container is hidden
			// instead of filled.
			if (playerProfileVo.AllianceId != null)
			{
				_collectionMapAllianceInfoWidget.Initialize(playerProfileVo.AllianceName,
															playerProfileVo.AllianceTag,
															playerProfileVo.AllianceCrest,
															Localize.Number(playerProfileVo.LastSeasonAllianceRank),
															Localize.Number(playerProfileVo.LastSeasonAlliancePoints),
															Localize.Number(playerProfileVo.PlayerAlliancePoints),
															OnClickVisitAlliance);
			}
			else
			{
				GetContainerForWidget(_collectionMapAllianceInfoWidget).gameObject.SetActive(false);
			}
		}

		public override void Close()
		{
			// Only the own collection is marked seen, and this happens on every close before the
			// base close runs.
			if (!Properties.IsVisitor)
			{
				MarkAllAsSeen();
			}
			base.Close();
		}
		
		private void MarkAllAsSeen()
		{
			// The HashSet keeps ids unique. Entries with IsNew set are gathered and sent in one
			// request, and nothing is sent when none is new.
			HashSet<string> charIdsToMarkSeen = new HashSet<string>();
			
			foreach (var kvp in collectionMapVo.Collection)
			{
				if (kvp.Value.IsNew)
				{
					charIdsToMarkSeen.Add(kvp.Key);
				}
			}
			
			if (charIdsToMarkSeen.Count > 0)
			{
				SendProtoNetMessageSignal.Dispatch(CollectionMapEntrySeenServerCommand.CreateRequest(charIdsToMarkSeen));
			}
		}

		private void OnClickIconCallback(ActorDataModel actorDataModel, 
										 CollectionMapCharacterIconWidget icon)
		{
			// Icons do nothing for visitors.
			if (Properties.IsVisitor)
			{
				return;
			}
			
			// Locked heroes only get an explanatory popup.
			if (icon.State == CollectionMapEntryState.LOCKED)
			{
				UiManager.Show(UiElementNames.GENERIC_POPUP,
							   new GenericPopupVO(Localize.Text("collectoinMap_charLockPopup_title"),
								Localize.Text("collectoinMap_charLockPopup_description"), () => { }, null, string.Empty, string.Empty));
				return;
			}
			
			// A non-null list means star achievements are ready: they are finished in one batch,
			// and the icon is kept for the XP callback. Null opens the achievement details popup,
			// passing this dialog's name.
			List<ActiveQuestVO> completedStarAchievements = icon.GetCompletedAchievements();
			
			if (completedStarAchievements != null)
			{
				lastClickedIcon = icon;
				ActiveQuestManager.FinishMultipleQuests(completedStarAchievements);
			}
			else
			{
				UiManager.Show(UiElementNames.CHARACTER_ACHIEVEMENTS_DETAILS_POPUP,
					new CharacterAchievementsDetailPopupVO(actorDataModel.CollectorID, UiElementNames.COLLECTION_MAP_DIALOG));
			}
		}
		
		/// <summary>
		/// Called after XP is granted. It resets the last clicked icon's completed achievements to
		/// null, so a second click opens details instead of finishing again. It then updates the
		/// status bar XP, starting the animation at that icon when bShowIconsAnimations is set.
		/// </summary>
		public void OnPlayerXPSuccess(PlayerXPPopupVO playerXPPopupVo, bool bShowIconsAnimations)
		{
			if (lastClickedIcon != null)
			{
				lastClickedIcon.SetCompletedAchievements(null);
			}
			
			if (bShowIconsAnimations)
			{
				UiManager.GetUIView<MainStatusBarPanel>(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE).
					UpdatePlayerXpBar(playerXPPopupVo.InitialLevel, playerXPPopupVo.NewLevel,
									  playerXPPopupVo.NewXP, playerXPPopupVo.oldXP,
									  PlayerXPHelper.GetXPForNextLevel(AccountDataModel.PlayerLevel), 								  lastClickedIcon.GetCenterPosition());

			}
			else
			{
				UiManager.GetUIView<MainStatusBarPanel>(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE).
					UpdatePlayerXpBar(playerXPPopupVo.InitialLevel, playerXPPopupVo.NewLevel,
									  playerXPPopupVo.NewXP, playerXPPopupVo.oldXP,
									  PlayerXPHelper.GetXPForNextLevel(AccountDataModel.PlayerLevel));

			}
		}
	}
}
