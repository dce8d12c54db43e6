/*
 * Copies the server's initial-data reply into the client's models and then announces that the data
 * is ready. Execute gives up on an error code with only a log. Otherwise it runs a fixed series of
 * Do steps. Each step copies one part of the reply into an injected model, or into the static chat
 * time offset. GetInitialDataSuccessCallback is dispatched only after every step has run, so its
 * listeners see all models filled. CreateRequest builds the empty request whose reply arrives in
 * Msg for this command.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.FeedbackBox.Model;
using ElroRia.Hellraiser.Net.Generated;
using InitialData = ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using AllianceCommon = ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using Assets.Sources.ElroRia.Hellraiser.PvP.Models;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.RestService.Utils;
using ElroRia.SimpleLogger;
using strange.extensions.command.impl;
using System;
using Core.Localization;

namespace ElroRia.Hellraiser.Account.Commands {
    class GetInitialDataServerCommand : ProtoNetCommand<InitialData.Response> {

        #region Injections

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }
        [Inject]
        public SpecialOffersModel SpecialOffersModel { get; set; }
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        [Inject]
        public CashModel CashModel { get; set; }
        [Inject]
        public EnergyModel EnergyModel { get; set; }
        [Inject]
        public PvPFightingPitModel PvPFightingPitModel { get; set; }
        [Inject]
        public FeedbackBoxManager FeedbackBoxManager { get; set; }
        [Inject]
        public CollectionMapModel CollectionMapModel { get; set; }
        [Inject]
        public ConnectionModel ConnectionModel { get; set; }
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }
        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }
        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        #endregion

        public GetInitialDataServerCommand() { }

        public override void Execute() {
            // On any error code the reply is only logged, once to the Unity console and once
            // through LoggerUtil. No model is touched and no success or failure callback is
            // dispatched.
            if (Msg.error != ErrorCodes.OK) {
                UnityEngine.Debug.Log("The error occurs during login process: " + Msg.error);
                LoggerUtil.LogError(LoggerTags.Account, "The error occurs during login process: " + Msg.error);
                return;
            }

            // Steps run in this order. DoAccount also handles alliance and PvP data, and
            // DoEquipments must come before DoHeroesAfterEquipment, so the equipment inventory is
            // already initialized when heroes are parsed.
            DoQuests();
            DoAccount();
            DoFeedbackBox();
            DoCash();
            DoEnergy();
            DoSpecialOffers();
            DoChat();
            DoCollectionMap();
            DoConnection();
            DoAdventureMap();
            DoEquipments();
            DoHeroesAfterEquipment();

            // Dispatched last so listeners never run against half-filled models.
            AccountCallbacks.GetInitialDataSuccessCallback.Dispatch();
        }

        private void DoQuests() {
            // The manager is reset first and then filled from the server's list of active quests.
            ActiveQuestManager.Reset();
            ActiveQuestManager.UpdateActiveQuestsFromServer(Msg.activeQuests.activeQuests);
        }

        private void DoAccount() {
            AccountDataModel.PlayerLevel = Msg.playerLevel.level;
            AccountDataModel.XP = Msg.playerLevel.xp;

            // Alliance and PvP data are written into sub-models of AccountDataModel, which is why
            // they are handled as part of the account step.
            DoAlliance();
            DoPvP();
        }

        private void DoAlliance() {
            if (Msg.myAlliance != null) {
                // The status is stored whenever myAlliance is present. The basic data and role id
                // are set only when the status is not none, because with none there is no alliance
                // info to convert.
                AccountDataModel.AllianceModel.Status = Msg.myAlliance.status;

                if (Msg.myAlliance.status != AllianceCommon.AllianceMemberStatus.none) {
                    AccountDataModel.AllianceModel.SetBasicData(AllianceBasicDataVO.FromServer(Msg.myAlliance.allianceInfo), Msg.myAlliance.roleId);
                }
            }

            // Rewards and chat are optional parts of the reply, each applied on its own null
            // check, independent of the membership status.
            if (Msg.allianceRewardsAvailable != null) {
                AccountDataModel.AllianceModel.SetAwaitingRewards(Msg.allianceRewardsAvailable);
            }

            if (Msg.allianceChat != null) {
                AccountDataModel.AllianceModel.ChatModel.ParseAndStoreMessagesAndNotifications(Msg.allianceChat.entries, Msg.allianceChat.notifications);
            }
        }

        private void DoPvP() {
            // The reward flag is true only when the reward sub-message is present and carries OK.
            // If it is absent the flag is false. If it has an error, that error is logged with its
            // name and numeric value, and the flag is also false.
            var pvpRewardAvailable = false;
            if (Msg.pvPRewardAvaliable != null) {
                if (Msg.pvPRewardAvaliable.error == ErrorCodes.OK) {
                    pvpRewardAvailable = true;
                } else {
                    LoggerUtil.LogError(LoggerTags.Account, this + ": error " + Msg.pvPRewardAvaliable.error + "(" + (int) Msg.pvPRewardAvaliable.error + ") occured!");
                }
            }

            // A season event both sets the ranking's season id and is registered as a special
            // offer.
            if (Msg.pvpSeasonEvent != null) {
                AccountDataModel.PvpRankingModel.SeasonId = Msg.pvpSeasonEvent.eventId;
                SpecialOffersModel.AddOffer(Msg.pvpSeasonEvent);
            }

            // Called in every case, so a false flag also overwrites any earlier reward state.
            AccountDataModel.PvpRankingModel.SetRewardAvaible(pvpRewardAvailable);

            PvPFightingPitModel.SetTierTimeLeft(Msg.pvPTierLeftS);
        }

        private void DoFeedbackBox() {
            FeedbackBoxManager.RemainFeedbackBlockTime = Msg.feedbackBlockedUntil;
        }

        private void DoCash() {
            CashModel.Set(Msg.currencies.currencies, true);
        }

        private void DoEnergy() {
            EnergyModel.Update(EEnergyType.AdventureMode, Msg.energy.energyUnits, Msg.energy.refillCap, Msg.energy.passedSecondsTillNextUnit, Msg.energy.refillIntervalSeconds);
        }

        private void DoSpecialOffers() {
            // specialOffer and primeDay are passed on without a null check. The alliance season
            // event is added only when present.
            SpecialOffersModel.AddOffer(Msg.specialOffer);
            SpecialOffersModel.AddOffer(Msg.primeDay);

            if (Msg.allianceSeasonEvent != null) {
                SpecialOffersModel.AddOffer(Msg.allianceSeasonEvent);
            }
        }

        private void DoChat() {
            // Offset = local UTC seconds since DateTimeHelper.Epoch minus the server's seconds in
            // the reply. For example, local 1000 and server 990 give 10, so a positive value means
            // the local clock is ahead. The int cast drops the fractional seconds.
            var currentServerTimeInSeconds = (int) (DateTime.UtcNow - DateTimeHelper.Epoch).TotalSeconds;
            var diffInSeconds = currentServerTimeInSeconds - Msg.currentServerTimeInSeconds;
            ChatModel.ServerTimeOffsetInSeconds = diffInSeconds;
        }

        private void DoCollectionMap() {
            var entries = Msg.collectionMap.entries;
            // Each collection entry is handed to the model in reply order, with its collector id,
            // state and new flag.
            for (var index = 0; index < entries.entries.Count; index++) {
                var entry = entries.entries[index];
                CollectionMapModel.UpdateMyCollectionEntry(entry.collectorsId, entry.state, entry.isNew);
            }
        }

        private void DoConnection() {
            if (Msg.serverShutdownNotification != null) {
                ConnectionModel.IsShutdownInProgress = Msg.serverShutdownNotification.shutdownInProgress;
                ConnectionModel.TimeLeftTillShutdownInSeconds = Msg.serverShutdownNotification.timeLeftS;
            } else {
                ConnectionModel.IsShutdownInProgress = false;
                ConnectionModel.TimeLeftTillShutdownInSeconds = 0;
            }
        }

        private void DoAdventureMap() {
            AdventureModeModel.Initialize(Msg.adventureMode);
        }

        private void DoEquipments() {
            EquipmentInventoryModel.Init(Msg.equipmentInventory.items, Msg.equipmentInventory.cap);
        }

        private void DoHeroesAfterEquipment() {
            // The inventory is reset, every hero is parsed in, and then the capacity is set.
            HeroesInventoryModel.Reset();
            for (var index = 0; index < Msg.heroesInventory.heroes.Count; index++) {
                var hero = Msg.heroesInventory.heroes[index];
                HeroesInventoryModel.ParseAndAdd(hero);
            }
            HeroesInventoryModel.Init(Msg.heroesInventory.cap);
            // formation1, formation2 and formation3 go to slots 0, 1 and 2 in that order.
            HeroesInventoryModel.InitFormation(Msg.heroesInventory.formation1, 0);
            HeroesInventoryModel.InitFormation(Msg.heroesInventory.formation2, 1);
            HeroesInventoryModel.InitFormation(Msg.heroesInventory.formation3, 2);

            // Heroes still waiting on a chaos merge are added after the regular inventory and
            // formations are in place.
            for (var index = 0; index < Msg.pendingHeroes.Count; index++) {
                HeroesInventoryModel.ParseAndAddPendingChaosMergeHero(Msg.pendingHeroes[index]);
            }
        }

        /// <summary>
        /// The request has no fields. The command id InitialData ties its reply to this command.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest() {
            var msgData = new InitialData.Request();
            return new SendProtoNetMessageVO(Net.Generated.Commands.InitialData, msgData);
        }
    }
}
