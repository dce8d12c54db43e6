using ElroRia.Hellraiser.AdventureMode.Commands;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using System.Collections.Generic;
using System;
using strange.extensions.command.api;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;
using System.Text;
using System.Linq;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Cheat.Commands;
using ElroRia.Hellraiser.Common;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.FPSCounter;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using AllianceCommon = ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine.UI;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using Facebook.Unity;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using System.Globalization;
#if !NETFX_CORE
#endif
using ElroRia.RockyCore.Preferences.Encryption;
using ProtoBuf;

namespace ElroRia.Hellraiser.Console.Commands
{
    class TouchConsoleCommandHandler : ITouchConsoleCommandHandler
    {
        #region Injections

        [Inject]
        public SwitchStatsVisibilitySignal SwitchStatsSignal { get; set; }

        [Inject]
        public DeleteAccountDataSignal DeleteAccountDataSignal { get; set; }

        [Inject]
        public VersionsModel VersionModel { get; set; }

        [Inject]
        public FileDataModel FileModel { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject]
        public AccountDataModel AccountModel { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public UIManager UIManager { get; set; }

        [Inject]
        public SpecialOffersModel SpecialOffersModel { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccountDataSignal { get; set; }

        [Inject]
        public ActiveQuestManager QuestManager { get; set; }

        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        #endregion

        #region CommandHandler

        [PostConstruct]
        public void Setup()
        {
            trackingModel = DataProviders.Things.Get<Tracking.TrackingModel>();
        }

        [CommandHandler(Name = "cheat", Description = "Executes any cheat. See the general cheat sheet for more information.")]
        void Cheat(params string[] cheat)
        {
            var cheatString = string.Join(" ", cheat);
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(cheatString));
        }

        [CommandHandler(Name = "version", Description = "Shows all version for this client as a log entry.")]
        void ShowVersions()
        {
            Debug.Log(VersionsModel.FullVersionInfo(VersionModel, FileModel));
        }

        [CommandHandler(Name = "ids", Description = "Shows all IDs for this account as a log entry.")]
        void ShowIds()
        {
            string accountHash = AccountModel.AccountDataVo != null ? AccountModel.AccountDataVo.AccountHash.ToString() : "<b>not logged in!</b>";
            Debug.Log("<b>P</b>layer ID: " + AccountModel.PlayerId +
                      "\n<b>I</b>nstance ID: " + trackingModel.InstanceId +
                      "\n<b>N</b>etwork ID: " + trackingModel.NetworkId +
                      "\n<b>G</b>ame ID: " + 25 +
                      "\n<b>Z</b>one ID: " + trackingModel.ZoneId +
                      "\nAccount Hash: " + accountHash +
                      "\nSession ID: " + trackingModel.SessionId);
        }


        [CommandHandler(Name = "alliance_state", Description = "Shows the current state regarding the players alliance.")]
        void ShowAllianceState()
        {
            AllianceModel allianceModel = AccountModel.AllianceModel;
            AllianceCommon.AllianceMemberStatus status = allianceModel.Status;
            StringBuilder text = new StringBuilder(("status = " + status) + "\n");
            if (status == AllianceCommon.AllianceMemberStatus.member || status == AllianceCommon.AllianceMemberStatus.leaving)
            {
                text.AppendLine("Name = " + allianceModel.Name)
                    .AppendLine("Tag = " + allianceModel.Tag)
                    .AppendLine("Type = " + allianceModel.AccessType)
                    .AppendLine("Members = " + allianceModel.MemberCount + "/" + allianceModel.MemberLimit)
                    .AppendLine("MinInfamy = " + allianceModel.MinInfamy)
                    .AppendLine("Rank = " + allianceModel.RoleID);
            }

            Debug.Log(text.ToString());
        }

        [CommandHandler(Name = "alliance_show_extra_suggested_alliance", Description = "Shows an extra suggested alliance even when 5 come from the server.")]
        void ShowAllianceState(bool value)
        {
            AllianceModel.ALWAYS_SHOW_ATLEAST_ONE_CLIENT_SUGGESTED_ALLIANCE_DEBUG = value;
        }

        [CommandHandler(Name = "alliance_show_activity_points", Description = "Shows activity points in alliance screen, used for debugging.")]
        void ShowAllianceActivityPoints(bool value)
        {
            AllianceModel.SHOW_ALLIANCE_ACTIVITY_SCORE_IN_UI_DEBUG = value;
        }

        [CommandHandler(Name = "fps", Description = "Enables or disables the FPS display.")]
        void SwitchStats()
        {
            SwitchStatsSignal.Dispatch();
        }

        [CommandHandler(Name = "clear", Description = "Clear local save/preferences.")]
        void ClearPreferences()
        {
            DeleteAccountDataSignal.Dispatch();
        }


        [CommandHandler(Name = "cache_clear", Description = "Clear local unity cache.")]
        void ClearCache()
        {
            if (Caching.CleanCache() == true)
            {
                Debug.LogWarning("Cache was cleared");
            }
            else
            {
                Debug.LogWarning("Cache in used");
            }
        }

        [CommandHandler(Name = "cheat_energy", Description = "Gives you additional energy for PvE.")]
        void CheatEnergy()
        {
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(Net.Generated.Cheat.Cheats.EnergyCheat));
        }

        [CommandHandler(Name = "cheat_gold", Description = "Gives more soft currency.")]
        void CheatGold()
        {
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest("AddCurrency 1 10000"));
        }

        void CheatGiveAll()
        {
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(Net.Generated.Cheat.Cheats.GiveAllHeroes));
        }

        [CommandHandler(Name = "cheat_reset_payuser", Description = "Reset you to non-pay user")]
        void CheatResetPayuser()
        {
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(Net.Generated.Cheat.Cheats.ResetPayUserCheat));
        }

        [CommandHandler(Name = "DoRandomRelicRankup", Description = "Randomly ranks up the first relic in your inventory with the ones following (Development)")]
        void DoRandomRelicRankup(int numbertosacrifice, int lockedSlots = 0)
        {
            if (EquipmentInventoryModel.AvailableItems.Count < 2)
            {
                Debug.LogWarning("You need atleast 2 relics to test this");
                return;
            }

            List<ElroRia.Hellraiser.Equipment.EquipmentItemVO> reliclist = EquipmentInventoryModel.AvailableItems;
            if (numbertosacrifice > reliclist.Count - 1)
            {
                Debug.LogError("You cant sacrifice " + numbertosacrifice + " you only have " + reliclist.Count + " extra items");
                return;
            }
            if (lockedSlots < 0 || lockedSlots > 4)
            {
                Debug.LogError("You cant lock " + lockedSlots + " slots");
                return;
            }
            List<EquipmentSacrifice> sacrificeList = new List<EquipmentSacrifice>();
            int numLockedSlots = 0;
            for (int i = 0; i < 5; i++)
            {
                EquipmentSacrifice sacrifice = new EquipmentSacrifice();
                if (i < numbertosacrifice)
                {
                    sacrifice.equipmentItemId = reliclist[i + 1].GetItem.id;
                }
                else if (i < numbertosacrifice + lockedSlots)
                {
                    sacrifice.isDisabled = true;
                    numLockedSlots++;
                }
                sacrificeList.Add(sacrifice);
            }

            SendProtoNetMessageSignal.Dispatch(ElroRia.Hellraiser.Equipment.Commands.RankUpEquipmentServerCommand.CreateRequest(EquipmentInventoryModel.AvailableItems[0].GetItem.id, numLockedSlots * 100, sacrificeList));

        }

        [CommandHandler(Name = "cheat_many_valid_chars", Description = "Gives you a bunch of valid characters.")]
        void CheatGiveValidChars()
        {
            GeneralCallbacks.CheatSuccessCallback.RemoveListener(OnCheatSuccess);
            GeneralCallbacks.CheatFailCallback.RemoveListener(OnCheatFailed);
            GeneralCallbacks.CheatSuccessCallback.AddListener(OnCheatSuccess);
            GeneralCallbacks.CheatFailCallback.AddListener(OnCheatFailed);
            charIndex = 0;
            CheatNextChar();
        }
        void CheatNextChar()
        {
            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(charToGet[charIndex]));
        }

        void OnCheatSuccess()
        {
            charIndex++;
            if (charIndex < charToGet.Length)
            {
                CheatNextChar();
            }
            else
            {
                GeneralCallbacks.CheatSuccessCallback.RemoveListener(OnCheatSuccess);
                GeneralCallbacks.CheatFailCallback.RemoveListener(OnCheatFailed);
            }
        }

        void OnCheatFailed(string pError)
        {
            SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.SERVICE, "Failed to cheat Char :: " + charToGet[charIndex] + " :: " + pError);
            OnCheatSuccess();
        }

        [CommandHandler(Name = "FakeGacha", Description = "Fakes Gacha Screen With character you already own.")]
        void FakeGacha(params string[] paramslist)
        {
            if (paramslist.Length != 2)
            {
                Debug.LogError("[FakeGacha] Error Wrong Number of params " + paramslist.Length);
                return;
            }

            string character = paramslist[0];
            string starLvl = paramslist[1];

            System.Collections.Generic.List<Actors.Common.Controllers.ActorDataModel> characterlist = HeroesInventoryModel.GetHeroes();
            for (int i = 0; i < characterlist.Count; i++)
            {
                if (characterlist[i].CollectorID == character && characterlist[i].Stars == int.Parse(starLvl))
                {
                    UIManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(characterlist[i], false, ESummonDialog.None),null);
                    return;
                }
            }

            Debug.LogError("[FakeGacha] you need to own the character  " + character + " star level " + starLvl);
        }


        [CommandHandler(Name = "Account_ShowDetails", Description = "Logs the account username and password to allow relogin")]
        void AccountShowDetails()
        {
            StringBuilder cheatString = new StringBuilder("Account_LoadDetails ");

            cheatString.Append(AccountModel.AccountDataVo.Mail).Append(" ");
            cheatString.Append(AccountModel.AccountDataVo.Name).Append(" ");
            cheatString.Append(AccountModel.AccountDataVo.Password + " ");
            cheatString.Append(AccountModel.AccountDataVo.AccountHash).AppendLine().AppendLine();
            string userUUID = AccountModel.ID == null ? "[none]" : AccountModel.ID.ToString();
            cheatString.Append("Users UUID: ").AppendLine(userUUID).AppendLine();

            RockyCore.Preferences.Model.IAccountPreferenceModel accountPrefs = DataProviders.Things.Get<RockyCore.Preferences.Model.IAccountPreferenceModel>();
            cheatString.AppendLine("PlayerPrefs content:")
                       .Append("\tMail:\t" + accountPrefs.GetString(RockyCore.Preferences.Enums.EPreferenceKey.AccountEmail)).AppendLine()
                       .Append("\tName:\t").Append(accountPrefs.GetString(RockyCore.Preferences.Enums.EPreferenceKey.AccountPlayerName)).AppendLine()
                       .Append("\tPW:\t").Append(accountPrefs.GetString(RockyCore.Preferences.Enums.EPreferenceKey.AccountPassword)).AppendLine()
                       .Append("\tAHash:\t").Append(accountPrefs.GetString(RockyCore.Preferences.Enums.EPreferenceKey.AccountHash));

            Debug.Log(cheatString);
        }

        [CommandHandler(Name = "Account_LoadDetails", Description = "Loads the account details into the saved state")]
        void LoadAccountDetails(string mail, string name, string password, string accountHash)
        {
            var currentHash = "Mail:" + AccountModel.AccountDataVo.Mail +
                "\\nName:" + AccountModel.AccountDataVo.Name +
                "\\nPassword:" + AccountModel.AccountDataVo.Password +
                "\\nAccountHash:" + AccountModel.AccountDataVo.AccountHash + "\\n";
            var accountData = new RockyCore.AccountHandling.VOs.AccountDataVO(mail, password, name, Int64.Parse(accountHash, NumberFormatInfo.InvariantInfo), true, false);

            SaveAccountDataSignal.Dispatch(accountData);
            Debug.Log(currentHash);
        }

        [CommandHandler(Name = "chat", Description = "Send a chat message without opening the ui.")]
        void BroadcastChatMessage(params string[] paramslist)
        {
            if (paramslist.Length < 1)
            {
                Debug.LogError("[BroadcastChatMessage] Error Wrong Number of params " + paramslist.Length);
            }
            var chatMessage = string.Empty;
            for (var i = 0; i < paramslist.Length; i++)
            {
                if (i > 0)
                {
                    chatMessage += " ";
                }
                chatMessage += paramslist[i];
            }

            SendProtoNetMessageSignal.Dispatch(SendAndReceiveChatMessageServerCommand.CreateRequest(chatMessage));
        }

        [CommandHandler(Name = "fake_chat_system", Description = "Fakes a system chat message coming.")]
        void FakeSystemChatMessage(params string[] paramslist)
        {
            if (paramslist.Length < 1)
            {
                Debug.LogError("[BroadcastChatMessage] Error Wrong Number of params " + paramslist.Length);
            }
            var text = string.Join(" ", paramslist);
            AccountModel.AllianceModel.ChatModel.AddFakeSystemMessage(text);
        }

        [CommandHandler(Name = "fake_chat_my", Description = "Fakes a system chat message coming.")]
        void FakeMyChatMessage(params string[] paramslist)
        {
            if (paramslist.Length < 1)
            {
                Debug.LogError("[BroadcastChatMessage] Error Wrong Number of params " + paramslist.Length);
            }
            var text = string.Join(" ", paramslist);
            var entry = new AllianceCommon.AllianceChatEntry();
            entry.text = text;
            entry.name = "System";
            entry.senderId = AccountModel.ID.ToServer();
            entry.timestamp = (int)DateTime.Now.ToUnixUtcTimeSeconds();

            AccountModel.AllianceModel.ChatModel.ParseAndStoreChatEntry(entry);
        }

        [CommandHandler(Name = "fake_chat_others", Description = "Fakes a system chat message coming.")]
        void FakeOtherChatMessage(params string[] paramslist)
        {
            if (paramslist.Length < 1)
            {
                Debug.LogError("[BroadcastChatMessage] Error Wrong Number of params " + paramslist.Length);
            }
            string text = string.Join(" ", paramslist);
            var entry = new AllianceCommon.AllianceChatEntry();
            entry.text = text;
            entry.name = "Someone else";
            entry.senderId = new UUID();
            entry.timestamp = (int)DateTime.Now.ToUnixUtcTimeSeconds();
            AccountModel.AllianceModel.ChatModel.ParseAndStoreChatEntry(entry);
        }

        [CommandHandler(Name = "fake_chat_day", Description = "Fakes a day separator chat message.")]
        void FakeDaySeparatorChatMessage()
        {
            AccountModel.AllianceModel.ChatModel.AddFakeDaySeparator();
        }

        [CommandHandler(Name = "fake_chat_unread", Description = "Fakes a day separator chat message.")]
        void FakeUnreadMessages()
        {
            AccountModel.AllianceModel.ChatModel.AddFakeUnreadMessagesCounter();
        }

        [CommandHandler(Description = "Shows fake alliance season icon.")]
        void FakeAllianceSeason(int duration, int remainingTime, int countdownSeconds, int membersToReward)
        {
            int nEventId = 123;
            string text = "{\"countdownSeconds\":" + countdownSeconds + ",\"maxMembersToReward\":" + membersToReward + ",\"rewards\":\"1:1:1000;2:2:900;3:3:800;4:10:700;11:25:600;26:100:500;101:200:400;201:500:300;501:1000:200;1001:65000:100\"}";
            Net.Generated.Alliance.AllianceSeasonEvent.Response response = new Net.Generated.Alliance.AllianceSeasonEvent.Response()
            {
                duration = duration,
                eventId = nEventId,
                eventParams = text,
                remainingTime = remainingTime
            };
            SpecialOffersModel.AddOffer(response);
        }

        [CommandHandler(Name = "throw", Description = "Throws an exception. Just to have some fun.")]
        void Throw()
        {
            throw new Exception("FUN FUN FUN! You were exceptionized! MUAHAHAHA");
        }

        [CommandHandler(Name = "memory", Description = "Check memory.")]
        void Memory()
        {
            MemoryTrackHelper.Instance.Check();
        }

        [CommandHandler(Name = "toggle_loca_pipes", Description = "Enables or disables the ")]
        void SwitchLocaPipes()
        {
            global::Core.Localization.Localize.DebugModeActive = !global::Core.Localization.Localize.DebugModeActive;

            string whether = global::Core.Localization.Localize.DebugModeActive ? string.Empty : "<b>not</b>";
            Debug.Log(String.Concat("The '",
                        global::Core.Localization.Localize.DebugSign,
                        "' will " + whether + " be shown for new texts. Please refresh the current view to see the change.")
            );
        }

        [CommandHandler(Name = "toggle_text_ids", Description = "Enforce text IDs only or realy translates the texts.")]
        void SwitchTextIds()
        {
            global::Core.Localization.Localize.AlwaysShowTextIds = !global::Core.Localization.Localize.AlwaysShowTextIds;
            string whether = global::Core.Localization.Localize.AlwaysShowTextIds ? string.Empty : "<b>not</b>";
            Debug.Log("Will " + whether + " show text IDs only. Please refresh the current view to see the change.");
        }

        [CommandHandler(Name = "device_infos", Description = "Shows the device infos Infernals has about your device.")]
        void ShowDeviceInfos()
        {
            DeviceInfoModel deviceInfo = DataProviders.Things.Get<DeviceInfoModel>();
            Debug.Log(deviceInfo.ToString());
        }

        [CommandHandler(Name = "ScanAllianceInactivity", Description = "Scans your alliance for inactive members and auto-kicks them.\n\nThe change will be visible after someone reopens the member list.")]
        void ScanAllianceForInactivity()
        {
            long cheatedLastScanTimestamp = (long)DateTime.Now.AddSeconds(-600).ToUnixUtcTimeSeconds();

            Cheat("ChangeMyAllianceInactivityScanTimestamp", cheatedLastScanTimestamp.ToString(CultureInfo.InvariantCulture));
        }

        [CommandHandler(Name = "ResetMyLogin", Description = "Set this account last login time to 01.01.1970 00:00am, so he is elligable to alliance auto-kicking. You can specifiy a time offset beginning from 01.01.1970 00:00am.")]
        void SetMyselfInactive(int timeOffsetInSecondsFromNow = 0)
        {
            Cheat("ChangeMyLastLoginTimestamp", timeOffsetInSecondsFromNow.ToString(CultureInfo.InvariantCulture));
        }

        [CommandHandler(Name = "facebook_state", Description = "Reloads the game, like if asset version has changed.")]
        void IsServerConnectWithFacebook()
        {
            StringBuilder statusText = new StringBuilder("Facebook state:\n");
            statusText.AppendLine("  AppID: " + FB.AppId);
            statusText.AppendLine("  SDK is initialized: " + FB.IsInitialized);
            if (FB.IsInitialized)
            {
                statusText.AppendLine("  SDK is logged in: " + FB.IsLoggedIn);
            }
            else
            {
                statusText.AppendLine("  SDK is logged in: False");
            }

            RockyCore.Preferences.Model.IAccountPreferenceModel accountPrefs = DataProviders.Things.Get<RockyCore.Preferences.Model.IAccountPreferenceModel>();
            statusText.AppendLine("  Preferences IsLinkedWithFacebook: " + accountPrefs.GetBool(RockyCore.Preferences.Enums.EPreferenceKey.IsLinkedWithFacebook));
            Debug.Log(statusText.ToString());
        }


        [CommandHandler(Description = "Shows a fake Prime Day.")]
        void FakePrimeDayShow(int primeDayId, int duration, int remainingUsages = 1)
        {
            var response = new Net.Generated.Shop.PrimeDay.Response()
            {
                primeDayId = primeDayId,
                currentHC1 = 0,
                remainingUsageAmount = remainingUsages,
                duration = duration,
                globalEventId = UnityEngine.Random.Range(0, 1000),
                remainingTime = duration
            };
            SpecialOffersModel.AddOffer(response);
        }


        [CommandHandler(Description = "Makes a payment for a fake Prime Day.")]
        void FakePrimeDayPay(int primeDayId, int hc1ToAdd, int remainingUsages = 1)
        {
            var currentOffer = Array.Find(SpecialOffersModel.Offers, offer => offer is PrimeDay && offer.OfferId == primeDayId);
            if (currentOffer != null)
            {
                var primeDay = (PrimeDay)currentOffer;
                var response = new Net.Generated.Shop.PrimeDay.Response()
                {
                    primeDayId = primeDay.PrimeDayId,
                    currentHC1 = (int)primeDay.HCProgress + hc1ToAdd,
                    remainingUsageAmount = remainingUsages,
                    duration = primeDay.Duration,
                    globalEventId = primeDay.PrimeDayId,
                    remainingTime = (int)primeDay.RemainingTime
                };
                SpecialOffersModel.AddOffer(response);
            }
            else
            {
                var validIds = string.Join(",", SpecialOffersModel.Offers.Select(offer => offer.OfferId.ToString()).ToArray());
                Debug.Log("No fake prime day with ID " + primeDayId + " found! Valid IDs are:\n" + validIds);
            }
        }


        [CommandHandler(Description = "Removes a fake Prime Day.")]
        void FakePrimeDayRemove(int primeDayId)
        {
            var currentOffer = Array.Find(SpecialOffersModel.Offers, offer => offer is PrimeDay && offer.OfferId == primeDayId);
            if(currentOffer != null)
            {
                currentOffer.Finish();
            }
            else
            {
                var validIds = string.Join(",", SpecialOffersModel.Offers.Select(offer => offer.OfferId.ToString()).ToArray());
                Debug.Log("No fake prime day with ID " + primeDayId + " found! Valid IDs are:\n" + validIds);
            }
        }


        [CommandHandler(Description = "Shows the current quest.")]
        void QuestCurrent()
        {
            var currentActiveQuest = QuestManager.GetCurrentActiveQuest();
            Debug.Log("Current Active Quest: " + currentActiveQuest.Id + " <b>(unfold for details)</b>\n" + currentActiveQuest.ToString());
        }


        [CommandHandler(Description = "Make progress in the given CONDITION EXPRESSION.")]
        void QuestProgress(string conditionExpression, int value = 1)
        {
            QuestManager.onQuestCompleted.AddListener(CompleteQuest);
            HomePanel homePanel = UIManager.GetUIView<HomePanel>(Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.HOME_PANEL);
            if (homePanel != null)
            {
                homePanel.SuppressQuestCompletedPopupOnce();
            }
            Cheat("QuestProgress", conditionExpression, value.ToString());
        }
        void CompleteQuest(ActiveQuestVO completed)
        {
            QuestManager.onQuestCompleted.RemoveListener(CompleteQuest);
            Debug.Log("Finishing quest " + completed.Id);
            QuestManager.FinishQuest(completed);
        }

        [CommandHandler(Description = "Finish the given quest. This can be anything ahead of your current quest.")]
        void QuestFinish(string questId)
        {
            if (questId.Contains("achievement"))
            {
                Debug.LogError("You cannot use this cheat with achievments. Use the <b>QuestProgress</b> cheat instead.");
                return;
            }

            conditionsToFinishForCheatedQuest = QuestManager.GetDependingQuestConditionsUntil(questId);
            var chain = ActiveQuestManager.PrintDependencyChain(conditionsToFinishForCheatedQuest);
            Debug.Log("Quest chain starts with condition '" + conditionsToFinishForCheatedQuest.Peek().expression + "'. Full chain is:\n" + chain);

            GeneralCallbacks.CheatSuccessCallback.AddListener(FinishNextCondition);
            GeneralCallbacks.CheatFailCallback.AddListener(OnFinishNextConditionFailed);
            FinishNextCondition();
        }

        void OnFinishNextConditionFailed(string errorMessage)
        {
            Debug.LogError(errorMessage);
            GeneralCallbacks.CheatSuccessCallback.RemoveListener(FinishNextCondition);
            GeneralCallbacks.CheatFailCallback.RemoveListener(OnFinishNextConditionFailed);
            conditionsToFinishForCheatedQuest = null;
        }

        void FinishNextCondition()
        {
            if (conditionsToFinishForCheatedQuest == null || conditionsToFinishForCheatedQuest.Count < 1)
            {
                GeneralCallbacks.CheatSuccessCallback.RemoveListener(FinishNextCondition);
                GeneralCallbacks.CheatFailCallback.RemoveListener(OnFinishNextConditionFailed);
                conditionsToFinishForCheatedQuest = null;
                return;
            }

            var condition = conditionsToFinishForCheatedQuest.Pop();
            var count = 1;
            Debug.Log("Finishing condition " + condition + "...");
            try
            {
                count = Int32.Parse(condition.count, NumberFormatInfo.InvariantInfo);
                QuestProgress(condition.expression, count);
            }
            catch (FormatException e)
            {
                Debug.Log("Expression '" + condition.expression + "' has count '" + condition.count + "' which is not a number. Will assume standard progress of 1.\nException is: " + e);
                QuestProgress(condition.expression, 1);
            }
        }

        [CommandHandler(Description = "Shows all current triggers.")]
        void QuestCurrentTriggers()
        {
            var triggers = QuestManager.CurrentActiveTriggers();
            Debug.Log("Current active triggers: " + String.Join(", ", triggers));
        }

        [CommandHandler(Name = "SpeedUp", Description = "Makes the game Run at 8x")]
        void SpeedUp(int speed = 8)
        {
            var list = GameObject.FindObjectsOfType<ElroRia.Hellraiser.Cheat.Components.SpeedupCheatComponent>();
            if(list.Length > 0)
            {
                list[0].Speed = speed;
            }
            else
            {
                ElroRia.Hellraiser.Cheat.Components.SpeedupCheatComponent speedCheat = new UnityEngine.GameObject() { name = "SpeedupCheat" }.AddComponent<ElroRia.Hellraiser.Cheat.Components.SpeedupCheatComponent>();
                speedCheat.Speed = speed;
            }

        }

        [CommandHandler(Name = "RemoveSpeedUp", Description = "Stop The speedup cheat")]
        void RemoveSpeedUp()
        {
            var list = GameObject.FindObjectsOfType<ElroRia.Hellraiser.Cheat.Components.SpeedupCheatComponent>();
            foreach (var speedCheat in list)
            {
                GameObject.Destroy(speedCheat);
            }
            Time.timeScale = 1.0f;
        }

        [CommandHandler(Description = "Unlocks All stages until the one specified")]
        void UnlockStage(EAdventureMapDifficulty difficulty, int worldID, int stageID)
        {
            _difficulty = difficulty;
            _worldID = worldID;
            _stageID = stageID;

            GeneralCallbacks.CheatSuccessCallback.AddListener(OnUnlockedSuccess);
            GeneralCallbacks.CheatFailCallback.AddListener(OnUnlockedFailed);

            SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(Net.Generated.Cheat.Cheats.UnlockStagesCheat.ToString() + " " + ((int)difficulty).ToString() + " " + worldID.ToString() + " " + stageID.ToString()));
        }
        void OnUnlockedFailed(string error)
        {
            GeneralCallbacks.CheatSuccessCallback.RemoveListener(OnUnlockedSuccess);
            GeneralCallbacks.CheatFailCallback.RemoveListener(OnUnlockedFailed);
            SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.SERVICE, "UnlockStage cheat failed: " + error);
        }
        void OnUnlockedSuccess()
        {
            GeneralCallbacks.CheatSuccessCallback.RemoveListener(OnUnlockedSuccess);
            GeneralCallbacks.CheatFailCallback.RemoveListener(OnUnlockedFailed);
        }
        [CommandHandler(Description = "Force a Challenge to an specific stage")]
        void ForceChallenge(EAdventureMapDifficulty difficulty, int worldID, int stageID,int index, ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType type,int amount = 0, float time = 30.0f)
        {
            AdventureModeModel.ForceStageChallenge(new AdventureMode.VOs.StageAddress(difficulty, worldID, stageID), index, type, amount, time);
        }

        [CommandHandler(Name = "prefs_decrypt_value", Description = "Decrypt a preference value.")]
        void DecryptPreferenceValue(string val)
        {
            string decrypted = StringEncryption.Decrypt(val);
            Debug.Log("Decrypted preference value: " + decrypted);
        }

        [CommandHandler(Name = "prefs_show_all", Description = "Decrypt a preference value.")]
        public void ShowAllPrefKeys()
        {
            var preferenceModel = DataProviders.Things.Get<RockyCore.Preferences.Model.IAccountPreferenceModel>();

            StringBuilder text = new StringBuilder("Stored preferences:\n");
            foreach (RockyCore.Preferences.Enums.EPreferenceKey pref in Enum.GetValues(typeof(RockyCore.Preferences.Enums.EPreferenceKey)))
            {
                text.AppendLine("\t" + pref + " = " + preferenceModel.GetString(pref, "[none]"));
            }

            Debug.Log(text.ToString());
        }
        #endregion

        #region Members

        Tracking.TrackingModel trackingModel;
        int charIndex = 0;
        string[] charToGet = { @"AddChar 0101 1 1 0"
                                 , @"AddChar 0101 2 1 0"
                                 , @"AddChar 0101 3 1 0"
                                 , @"AddChar 0101 4 1 0"
                                 , @"AddChar 0101 5 1 0"
                                 , @"AddChar 0101 1 30 5"
                                 , @"AddChar 0101 2 30 5"
                                 , @"AddChar 0101 3 30 5"
                                 , @"AddChar 0101 4 30 5"
                                 , @"AddChar 0101 5 30 5"
                                 , @"AddChar 1204 1 1 0"
                                 , @"AddChar 1204 2 1 0"
                                 , @"AddChar 1204 3 1 0"
                                 , @"AddChar 1204 1 30 5"
                                 , @"AddChar 1204 2 30 5"
                                 , @"AddChar 1204 3 30 5"
                                 , @"AddChar 2103 1 1 0"
                                 , @"AddChar 1110 1 1 0"
                                 , @"AddChar 1205 1 1 0"
                                 , @"AddChar 1106 1 1 0"
                                 , @"AddChar 1102 1 1 0"
                                 , @"AddChar 1109 1 1 0"
                                 , @"AddChar 1103 1 1 0"
                                 , @"AddChar 3302 1 1 0"
                                 , @"AddChar 3305 1 1 0"
                                 , @"AddChar 3103 1 1 0"
                                 , @"AddChar 3401 1 1 0"
                                 , @"AddChar 3105 1 1 0"
                                 , @"AddChar 3307 1 1 0"
    };

        Stack<QuestBalancingCondition> conditionsToFinishForCheatedQuest;

        EAdventureMapDifficulty _difficulty;
        int _worldID;
        int _stageID;
        
        #endregion
    }
}
