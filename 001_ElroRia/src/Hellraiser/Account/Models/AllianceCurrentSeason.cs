/*
 * Models the running alliance season as a special offer. The server's season event response
 * supplies the event id and remaining time, which go to the base class, plus a JSON params string.
 * That string is parsed into a countdown, a count of members to reward and a packed rewards
 * string. Reward tiers are parsed from that string each time they are read. Whether the offer is
 * displayed depends on a quest trigger, and a click opens the alliance info dialog for members and
 * the alliance leaderboard for everyone else.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using ProtoAllianceCurrentSeason = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent.Response;
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using System;

namespace ElroRia.Hellraiser.Account.Models
{
    public class SeasonRewardTier
    {
        public SeasonRewardTier(int pMinRank, int pMaxRank, int pRewardedOmens)
        {
            MinRank = pMinRank;
            MaxRank = pMaxRank;
            RewardedOmens = pRewardedOmens;
        }
        public int MinRank { get; private set; }
        public int MaxRank { get; private set; }
        public int RewardedOmens { get; private set; }
    }

    [System.Serializable]
    public class AllianceCurrentSeasonParams
    {
        public int countdownSeconds;
        public int maxMembersToReward;
        public string rewards;

        /// <summary>
        /// The rewards string is a list of entries separated by ';', each written as
        /// "min:max:amount". For example, "1:3:100;4:10:50" yields two tiers: ranks 1–3 earn 100
        /// and ranks 4–10 earn 50. An entry with fewer than three parts or with non-numeric text
        /// throws. An empty string still splits into one empty entry, which also throws.
        /// </summary>
        public List<SeasonRewardTier> Tiers
        {
            get
            {
                List<SeasonRewardTier> theTiers = new List<SeasonRewardTier>();
                string[] tierYielding = rewards.Split(';');
                for (int i = 0; i < tierYielding.Length; ++i)
                {
                    string[] rankYieldings = tierYielding[i].Split(':');
                    int minRank = int.Parse(rankYieldings[0]);
                    int maxRank = int.Parse(rankYieldings[1]);
                    int rewardAmount = int.Parse(rankYieldings[2]);
                    SeasonRewardTier Tier = new SeasonRewardTier(minRank, maxRank, rewardAmount);
                    theTiers.Add(Tier);
                }
                return theTiers;
            }
        }
    }

    public class AllianceCurrentSeason : ASpecialOffer
    {
        ProtoAllianceCurrentSeason CurrentAllianceSeason;
        AllianceCurrentSeasonParams CurrentSeasonParams;
        private AllianceModel allianceModel;
        private ActiveQuestManager activeQuestManager;
        /// <summary>
        /// Assigned nowhere in this class.
        /// </summary>
        private int maxMembersToBeRewards;

        /// <summary>
        /// The base class receives the event id and remaining time. UpdateCurrentEventData must run
        /// here, because every params-based property dereferences CurrentSeasonParams.
        /// </summary>
        public AllianceCurrentSeason(ProtoAllianceCurrentSeason pCurrentSeason, AllianceModel pAllianceModel, ActiveQuestManager pActiveQuestManager)
            : base(pCurrentSeason.eventId, pCurrentSeason.remainingTime)
        {
            ShownAtLeastOnce = true;

            allianceModel = pAllianceModel;
            activeQuestManager = pActiveQuestManager;
            UpdateCurrentEventData(pCurrentSeason);
        }

        public int CurrentSeasonDurationInSeconds
        {
            get { return CurrentAllianceSeason.duration; }
        }

        public int AmountOfMembersToBeRewarded
        {
            get { return CurrentSeasonParams.maxMembersToReward; }
        }

        public List<SeasonRewardTier> Tiers
        {
            // Each read parses the rewards string again and returns a new list, so callers should
            // keep the result instead of reading this property in a loop.
            get { return CurrentSeasonParams.Tiers; }
        }

        public override UIAssetDescriptionVO GetIconAssetDescriptionVo
        {
            get { return UiElementNames.ALLIANCE_SEASON_ICON; }
        }

        public override int DisplayTimeBeforeEndInSeconds
        {
            // The countdown value comes from the event's params JSON, not from the remaining time.
            get {return CurrentSeasonParams.countdownSeconds; }
        }

        public float SeasonCompletionPercentage{
            get{
                // The fraction of the season already elapsed. It is derived from the remaining
                // time held by the base class and the season duration in the response.
                return 1f - remainingTime/CurrentAllianceSeason.duration;
            }
        }

        public override bool ShouldDisplay 
        {
            get {
                // The offer is shown unless the quest trigger "trigger.hidealliance" is active.
                // The empty setter ignores assignments, so the value is always computed fresh.
                return !activeQuestManager.IsTriggerActive("trigger.hidealliance");
            }

            protected set {}
        }
        /// <summary>
        /// Replaces the stored response and re-parses its params. JsonUtility fills the
        /// serializable params class by matching JSON field names to its public fields.
        /// </summary>
        public void UpdateCurrentEventData(ProtoAllianceCurrentSeason pCurrentSeason)
        {
            CurrentAllianceSeason = pCurrentSeason;
            CurrentSeasonParams = JsonUtility.FromJson<AllianceCurrentSeasonParams>(pCurrentSeason.eventParams);
        }

        public override void OnClick(UIManager uiManager)
        {
            // Only the member status opens the info dialog. Any other status, including none,
            // shows the leaderboard on its alliance tab.
            if (allianceModel.Status == AllianceMemberStatus.member)
            {
                uiManager.Show(
                    UiElementNames.ALLIANCE_INFO_DIALOG,
                    new AllianceInfoDialogVO(allianceModel.AllianceBasicData, EAllianceInfoClickSource.HomeScreenSeasonEnding));
            }
            else
            {
                uiManager.Show(UiElementNames.LEADERBOARD_DIALOG, new LeaderboardDialogVO(ELeadboardTab.Alliance));
            }
        }

        public override string ToString()
        {
            return "(AllianceCurrentSeason) ";
        }
    }
}
