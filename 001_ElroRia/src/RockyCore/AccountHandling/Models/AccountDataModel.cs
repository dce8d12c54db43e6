/*
 * Holds the signed-in player's account state and turns balancing data into alliance settings.
 * Besides plain properties for level, XP, ids and the current AccountDataVO, it owns an
 * AllianceModel, built with a reference back to this model, and a PvpRankingModel. ProcessNewData
 * copies roles, name keys, limits, thresholds and costs from balancing data into the
 * AllianceModel. Changed credentials can be queued, then turned into a new AccountDataVO or
 * discarded.
 */
namespace ElroRia.RockyCore.AccountHandling.Models
{
    using System;
    using System.Collections.Generic;

    using ElroRia.Hellraiser.Account.Models;
    using ElroRia.Hellraiser.Account.VOs;
    using ElroRia.Hellraiser.BalancingData.Models;
    using ElroRia.Hellraiser.BalancingData.Models.Generated;
    using ElroRia.Hellraiser.Net.VOs;
    using ElroRia.Hellraiser.PvpRanking.Models;
    using ElroRia.RockyCore.AccountHandling.VOs;

    using strange.extensions.signal.impl;

    public class AccountDataModel : ABalancingModel
    {
        public AccountDataVO AccountDataVo { get; set; }

        public UUID ID { get; set; }

        public Action OnPlayerLevelUpdated;

        private long _playerLevel;

        public long PlayerLevel
        {
            get
            {
                return this._playerLevel;
            }

            set
            {
                // Assigning the current value does nothing, so setting level 5 twice raises
                // OnPlayerLevelUpdated only once. The handler runs after the field is updated, so
                // it reads the new level.
                if (value != this._playerLevel)
                {
                    this._playerLevel = value;

                    if (this.OnPlayerLevelUpdated != null)
                    {
                        this.OnPlayerLevelUpdated();
                    }
                }
            }
        }

        public long XP { get; set; }

        public int PlayerId { get; set; }

        public string SocialConnectID { get; set; }

        public UUID LastAttackedFightingPitPlayerID { get; set; }

        public AllianceModel AllianceModel { get; private set; }

        public PvpRankingModel PvpRankingModel { get; private set; }

        public AccountDataModel()
        {
            // PlayerId starts at -1 instead of 0.
            PlayerId = -1;
            this.AllianceModel = new AllianceModel(this);
            this.PvpRankingModel = new PvpRankingModel();
        }

        protected override void ProcessNewData()
        {
            // Roles are keyed by id. If the balancing data lists the same id twice, the later
            // entry replaces the earlier one.
            Dictionary<int, BalancingAllianceRole> allianceRoles = new Dictionary<int, BalancingAllianceRole>();
            foreach (BalancingAllianceRole allianceRole in data.AllianceRoles)
            {
                allianceRoles[allianceRole.id] = allianceRole;
            }

            AllianceModel.UpdateBalancingRoles(allianceRoles);

            List<string> allianceNames = new List<string>();
            foreach (AllianceName allianceName in data.BalancingAllianceNames)
            {
                allianceNames.Add(allianceName.word);
            }

            AllianceModel.UpdateBalancingRandomAllianceLocaKeys(allianceNames);
            AllianceModel.UpdateBalancingRecommendedAllianceCount(data.General.Constants.RecommendedAllianceAmount.value);

            BalancingConstants balancingConstants = data.General.Constants;
            AllianceModel.UpdateBalancingAllianceIconCount(balancingConstants.AllianceIconCount.value);

            List<int> infamyThresholds = new List<int>();
            foreach (BalancingAllianceMinInfamyThreshold minInfamyThreshold in data.AllianceMinInfamyThresholds)
            {
                // Duplicate amounts are dropped while first-seen order is kept, so amounts 100,
                // 250, 100 become the array [100, 250].
                if (!infamyThresholds.Contains(minInfamyThreshold.amount))
                {
                    infamyThresholds.Add(minInfamyThreshold.amount);
                }
            }

            AllianceModel.UpdateBalancingInfamyThresholds(infamyThresholds.ToArray());
            AllianceModel.UpdateBalancingCreateAllianceCost(new Hellraiser.Balancing.VOs.CostVO(new Currency(balancingConstants.CreateAllianceCost.currencyId, balancingConstants.CreateAllianceCost.cost)));
            AllianceModel.ChatModel.SetMessageLimits(balancingConstants.AllianceChatMinMessageLength.value, balancingConstants.AllianceChatMaxMessageLength.value);
        }

        /// <summary>
        /// Set by EnqueueNewAccountCredentials. A later enqueue replaces an earlier one, and only
        /// DiscardSavedNewCredentials clears it.
        /// </summary>
        private NewAccountCredentialsVO waitingNewCredentials;

        public void EnqueueNewAccountCredentials(NewAccountCredentialsVO newCredentials)
        {
            this.waitingNewCredentials = newCredentials;
        }

        public void DiscardSavedNewCredentials()
        {
            this.waitingNewCredentials = null;
        }

        public AccountDataVO GetNewAccountVoFromEnqueuedAccountData()
        {
            // Needs both queued credentials and a current AccountDataVo, or a
            // NullReferenceException results. Mail and password come from the queue, the rest from
            // the current account, and the user-set-mail flag is forced to true. Name is read
            // through its getter, so for a default account the localized guest name is what gets
            // copied. The queue is not cleared here.
            return new AccountDataVO(this.waitingNewCredentials.NewEMail, this.waitingNewCredentials.NewPassword, this.AccountDataVo.Name, this.AccountDataVo.AccountHash, this.AccountDataVo.IsDefaultAccount, true);
        }
    }
}
