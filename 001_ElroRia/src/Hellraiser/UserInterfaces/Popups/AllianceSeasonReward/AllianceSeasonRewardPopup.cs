/*
 * Popup shown when alliance season rewards are waiting. It reads the pending reward response from
 * the alliance model and fills in the crest, name, tag, rank, points, reward amount and a
 * top-member ranking list. The next-season button claims the rewards from the server with one-shot
 * success and failure listeners. On success the popup closes and, if the player's status is
 * kicked, the alliance info dialog opens; on failure an error popup shows. The season-result
 * button closes the popup and opens the leaderboard on the previous-season alliance tab.
 */
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using AllianceSeasonRewardsAvailable = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using Core.Localization;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.AllianceSeasonReward
{
	public class AllianceSeasonRewardPopup : AViewController
	{
		[SerializeField]
		private TextMeshProUGUI txtAllianceName;
		[SerializeField]
		private TextMeshProUGUI txtAllianceTag;
		[SerializeField]
		private TextMeshProUGUI txtAllianceRanking;
		[SerializeField]
		private TextMeshProUGUI txtAllianceTotalTyrannyValue;
		[SerializeField]
		private TextMeshProUGUI txtOmenValue;
		[SerializeField]
		private List<SeasonEndRankingEntry> seasonEndRankingEntries;

		private UIButton seasonResultButton;
		private UIButton nextSeasonButton;

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		public override void Initialize()
		{
			seasonResultButton = GetButtonByContainerName("SeasonResultButton");
			seasonResultButton.text = Localize.Text("alliance_season_result_button");
			seasonResultButton.onClick.AddListener(OnPressSeasonResult);

			nextSeasonButton = GetButtonByContainerName("NextSeasonButton");
			nextSeasonButton.text = Localize.Text("alliance_next_season_button");
			nextSeasonButton.onClick.AddListener(OnPressNextSeason);

			// The response and its topMembers, me and allianceInfo parts must all be non-null, as
			// they are used without checks.
			AllianceSeasonRewardsAvailable.Response data = AccountDataModel.AllianceModel.GetAwaitingSeasonRewards();

			SetRanking(data.topMembers, data.me);
			SetRewards(data.amount);
			SetAllianceInfo(data.allianceInfo);
		}

		private void SetAllianceInfo(AllianceRankingEntry allianceInfo)
		{
			var allianceCrestVO = new AllianceCrestVO()
			{
				IconID = allianceInfo.crest.icon,
				IconColor = ProtoHelper.ConvertColor(allianceInfo.crest.foregroundColor),
				BackgroundColor = ProtoHelper.ConvertColor(allianceInfo.crest.backgroundColor)
			};

			GetWidgetInstance<AllianceCrestWidget>().Initialize(allianceCrestVO);
			txtAllianceName.text = allianceInfo.name;
			txtAllianceRanking.text = Localize.Number(allianceInfo.rank);
			txtAllianceTotalTyrannyValue.text = Localize.Number(allianceInfo.points);
			txtAllianceTag.text = allianceInfo.tag;
		}

		private void SetRewards(int amount)
		{
			txtOmenValue.text = Localize.Number(amount);
		}

		/// <summary>
		/// Fills one entry per top member, up to the number of entries, and hides the rest; e.g. 3
		/// members and 5 entries show entries 0-2 and hide 3-4, while 7 members and 5 entries show
		/// only the first 5.
		/// </summary>
		private void SetRanking(List<AllianceSeasonEndTopMember> topMembers, AllianceSeasonEndTopMember me)
		{
			int i;
			for (i = 0; i < topMembers.Count && i < seasonEndRankingEntries.Count; i++)
			{
				seasonEndRankingEntries[i].gameObject.SetActive(true);
				seasonEndRankingEntries[i].SetValues(topMembers[i].name, topMembers[i].rank, topMembers[i].points);
				// The player's own row is found by matching rank, so it is highlighted only if the
				// player's rank appears among the shown members.
				if (topMembers[i].rank == me.rank)
				{
					seasonEndRankingEntries[i].SetPlayerColors();
				}
			}
			// i carries on from where the first loop stopped, so only the unused entries are
			// hidden.
			for (; i < seasonEndRankingEntries.Count; i++)
			{
				seasonEndRankingEntries[i].gameObject.SetActive(false);
			}
		}

		private void OnPressNextSeason()
		{
			// Listeners are added on each press and removed in both handlers, so each claim reply
			// is handled once.
			AccountCallbacks.AllianceClaimRewardsSuccessCallback.AddListener(OnAllianceClaimRewardsSuccess);
			AccountCallbacks.AllianceClaimRewardsFailureCallback.AddListener(OnAllianceClaimRewardsFailure);

			SendProtoNetMessageSignal.Dispatch(ClaimAllianceSeasonRewardsServerCommand.CreateRequest());
		}

		private void OnAllianceClaimRewardsFailure(ErrorCodes errorCode)
		{
			AccountCallbacks.AllianceClaimRewardsSuccessCallback.RemoveListener(OnAllianceClaimRewardsSuccess);
			AccountCallbacks.AllianceClaimRewardsFailureCallback.RemoveListener(OnAllianceClaimRewardsFailure);

			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCode));
		}

		private void OnAllianceClaimRewardsSuccess(RewardViewVO obj)
		{
			AccountCallbacks.AllianceClaimRewardsSuccessCallback.RemoveListener(OnAllianceClaimRewardsSuccess);
			AccountCallbacks.AllianceClaimRewardsFailureCallback.RemoveListener(OnAllianceClaimRewardsFailure);

			// The popup closes first, then the alliance status is read to decide whether the info
			// dialog follows.
			Close();
			if (AccountDataModel.AllianceModel.Status == AllianceMemberStatus.kicked)
			{
				UiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG,
				new AllianceInfoDialogVO(AccountDataModel.AllianceModel.AllianceBasicData,
					EAllianceInfoClickSource.HomeScreenSeasonEnding));
			}
		}

		private void OnPressSeasonResult()
		{
			Close();
			UiManager.Show(UiElementNames.LEADERBOARD_DIALOG,
			new LeaderboardDialogVO(ELeadboardTab.AlliancePreviousSeason));
		}

		public override void OnBackClick()
		{
			Close();
		}
	}
}
