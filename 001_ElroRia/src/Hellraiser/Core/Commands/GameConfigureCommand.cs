using System.Diagnostics;
using Assets.Sources.ElroRia.Hellraiser.PvP.Models;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.Net.Commands;
using ElroRia.Hellraiser.AdventureMode.Signals;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Services;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.Cheat.Commands;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Constants;
using ElroRia.Hellraiser.Combat.Factories;
using ElroRia.Hellraiser.Combat.Feedback.Commands;
using ElroRia.Hellraiser.Combat.Feedback.Models;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Net;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Console;
using ElroRia.Hellraiser.Console.Commands;
using ElroRia.Hellraiser.Console.Signals;
using ElroRia.Hellraiser.Core.Commands;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Energy.Commands;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.FeedbackBox.Commands;
using ElroRia.Hellraiser.FeedbackBox.Model;
using ElroRia.Hellraiser.FileLoading.Commands;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FPSCounter;
using ElroRia.Hellraiser.Gacha.Commands;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Gacha.Net;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Home.Net.Commands;
using ElroRia.Hellraiser.Home.Net.Signals;
using ElroRia.Hellraiser.Leaderboard.Commands;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Levels.Transition.Controller;
using ElroRia.Hellraiser.Levels.Transition.TransitionOps;
using ElroRia.Hellraiser.Localization;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Commands;
using ElroRia.Hellraiser.Net.Config;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Notifications;
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.PvpRanking.Net.Commands;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.RewardSystem.Controllers;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.SpecialOffers.Net;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.Shop.Net.Signals;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.TeamConfiguration.Commands;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ServerSelectionDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Factories;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.Hellraiser.SagaMap.Commands;

using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling;
using ElroRia.RockyCore.MessageHandling.Commands;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ResourceHandling;
using ElroRia.RockyCore.UserInterface.Components;
using Sources.ElroRia.Hellraiser.BattleOfTitans.Commands;
using SourcesCore.Preferences.Source.Commands;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace ElroRia.Hellraiser.Core.Commands
{
    using Commands = ElroRia.Hellraiser.Net.Generated.Commands;

    /// <summary>
    /// Configures the game context by overriding the mapping steps of AGameplayConfigCommand:
    /// injector bindings, signal-to-command bindings, a mediator, and server message handlers. It
    /// then mirrors selected instances into Things.
    /// </summary>
    public class GameConfigureCommand : AGameplayConfigCommand
    {
        /// <summary>
        /// Registers models, services, factories and signals. Order matters in two places. The
        /// scene lookups need UIRoot and the loading transition controller to be present when this
        /// runs. The GetInstance calls need their Bind calls to come first. ToSingleton bindings
        /// give one shared instance per injector, and ToValue bindings hand out the exact object
        /// passed in.
        /// </summary>
        protected override void MapInjectiorBindings()
        {
            injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton();
            injectionBinder.Bind<ActorFactory>().To<ActorFactory>().ToSingleton();
            injectionBinder.Bind<IPoolModel>().To<PoolModel>().ToSingleton();
            injectionBinder.Bind<LevelTransitionModel>().ToSingleton();
            injectionBinder.Bind<VersionsModel>().ToSingleton();
            injectionBinder.Bind<GeneralCallbacks>().ToSingleton();
            injectionBinder.Bind<FileDataModel>().ToSingleton();
            injectionBinder.Bind<AssetBundleModel>().ToSingleton();

            // CrossContext places these bindings where other StrangeIoC contexts can resolve them,
            // so all contexts share this ConnectionModel and these command models rather than each
            // building its own.
            injectionBinder.Bind<ConnectionModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ServerCommandModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IServerCoreCommandModel>().To<ServerCoreCommandModel>().ToSingleton().CrossContext();

            // GetInstance on a ToSingleton binding creates the instance right away, so these two
            // lookups must follow the Bind calls for ServerCommandModel and
            // IServerCoreCommandModel above. Moved earlier, they would find no binding and fail.
            // serverCommandBinder and serverCoreCommandBinder then hold the same objects that
            // every later injection of these types receives.
            serverCommandBinder = injectionBinder.GetInstance<ServerCommandModel>();
            serverCoreCommandBinder = injectionBinder.GetInstance<IServerCoreCommandModel>();

            // These signals are cross-context singletons. Every context therefore gets the one
            // instance that MapCommandBindings attaches its command to. A separately created
            // instance of the same signal type would carry no such command, so dispatching it
            // would do nothing.
            injectionBinder.Bind<ConnectToServerSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ServerResponseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ZoneSelectedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SentMessagesModel>().ToSingleton().CrossContext();
            // Unlike the signals around it, this binding is not CrossContext, so only this
            // context's injector serves ServerConnectionCallbacks.
            injectionBinder.Bind<ServerConnectionCallbacks>().ToSingleton();

            injectionBinder.Bind<SendProtoNetMessageSignal>().ToSingleton().CrossContext();
            // GameObject.Find matches only an active object named "UIRoot" and returns null when
            // none exists, so GetComponent would throw here. That object must already be loaded
            // and active when this command runs. ToValue binds this existing component instead of
            // letting the injector construct a UIManager.
            UIManager uiManager = (UIManager) GameObject.Find("UIRoot").GetComponent<UIManager>();
            injectionBinder.Bind<UIManager>().ToValue(uiManager);

            // FindObjectOfType returns the first active LoadingTransitionAnimationController, or
            // null if there is none. Whatever it returns is what every injection of this type
            // receives, and what TransferBindings later copies into Things.
            LoadingTransitionAnimationController loadingTransitionController = Object.FindObjectOfType<LoadingTransitionAnimationController>();
            injectionBinder.Bind<LoadingTransitionAnimationController>().ToValue(loadingTransitionController);
            injectionBinder.Bind<ITouchConsoleCommandHandler>().To<TouchConsoleCommandHandler>().ToSingleton();
            injectionBinder.Bind<LocaModel>().ToSingleton();
            // Only Things receives this PreferenceModel; injectionBinder gets no
            // IAccountPreferenceModel binding in this method. FacebookModel and GachaItemModel
            // below are registered the same way.
            Things.Bind<IAccountPreferenceModel>(new PreferenceModel());

            injectionBinder.Bind<TutorialCallbacks>().ToSingleton();
            injectionBinder.Bind<CashModel>().ToSingleton();
            injectionBinder.Bind<EnergyModel>().ToSingleton();
            injectionBinder.Bind<HeroesInventoryModel>().ToSingleton();
            injectionBinder.Bind<EquipmentInventoryModel>().ToSingleton();
            injectionBinder.Bind<PlayerProfileModel>().ToSingleton();
            injectionBinder.Bind<CollectionMapModel>().ToSingleton();
            injectionBinder.Bind<ActiveQuestManager>().ToSingleton();
            injectionBinder.Bind<ParseRewardHelper>().ToSingleton();
            injectionBinder.Bind<FeedbackBoxManager>().ToSingleton();
            injectionBinder.Bind<PlayerXPHelper>().ToSingleton();
            injectionBinder.Bind<AccountCallbacks>().ToSingleton();
            injectionBinder.Bind<PvPFightingPitModel>().ToSingleton();
            injectionBinder.Bind<CollectionMapCallbacks>().ToSingleton();

            Things.Bind<FacebookModel>(new FacebookModel());

            injectionBinder.Bind<AccountDataModel>().ToSingleton().CrossContext();

            // The account data signals follow the same rule. Dispatching them from any context
            // reaches the commands bound to them in MapCommandBindings only because this single
            // shared instance is the one those commands listen on.
            injectionBinder.Bind<SaveAccountDataSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<LoadAccountDataSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeleteAccountDataSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<LoadAccountPreferencesSignal>().ToSingleton().CrossContext();

            // Without ToSingleton, each injection or GetInstance of these transition ops produces
            // a new instance. No state is carried from one transition to the next, unlike the
            // singletons around them.
            injectionBinder.Bind<OpenDialogTransitionOp>().To<OpenDialogTransitionOp>();
            injectionBinder.Bind<ServerCommandTransitionOp>().To<ServerCommandTransitionOp>();

            injectionBinder.Bind<IconFactory>().ToSingleton();
            injectionBinder.Bind<NotificationManager>().ToSingleton();
            injectionBinder.Bind<BalancingDataLoaderService>().ToSingleton();
            injectionBinder.Bind<ActorsBalancingModel>().ToSingleton();
            injectionBinder.Bind<CombinationCostModel>().ToSingleton();
            injectionBinder.Bind<FusionsBalancingModel>().ToSingleton();
            injectionBinder.Bind<EvolutionBalancingModel>().ToSingleton();
            injectionBinder.Bind<PlayerBalancingModel>().ToSingleton();
            injectionBinder.Bind<EquipmentBalancingModel>().ToSingleton();
            injectionBinder.Bind<LootGatchaBalancingModel>().ToSingleton();
            injectionBinder.Bind<PvpStageBalancingModel>().ToSingleton();
            injectionBinder.Bind<DivisionBalancingModel>().ToSingleton();
            injectionBinder.Bind<RewardController>().ToSingleton();
            injectionBinder.Bind<CharacterIconFactory>().To<CharacterIconFactory>().ToSingleton();
            injectionBinder.Bind<AdventureModeModel>().ToSingleton();
            injectionBinder.Bind<AdventureModeCallbacks>().ToSingleton();
            injectionBinder.Bind<ISkillsPanelFactory>().To<SkillsPanelFactory>().ToSingleton();
            injectionBinder.Bind<CombatFormulas>().ToSingleton();
            injectionBinder.Bind<SkillDatabase>().ToSingleton();


            injectionBinder.Bind<IShortTermMemory>().To<ShortTermMemory>().ToSingleton();

            injectionBinder.Bind<FormationConfiguration>().ToSingleton();
            injectionBinder.Bind<CombatModel>().ToSingleton();
            injectionBinder.Bind<ConstantBalancingModel>().ToSingleton();
            injectionBinder.Bind<IStageFactory>().To<StageFactory>().ToSingleton();
            injectionBinder.Bind<CombatCallbacks>().ToSingleton();
            injectionBinder.Bind<SwitchDoubleTimeSignal>().ToSingleton();
            injectionBinder.Bind<ICombatTimeService>().To<CombatTimeService>().ToSingleton();

            injectionBinder.Bind<ChallengesCallbacks>().ToSingleton();

            injectionBinder.Bind<PvPCallbacks>().ToSingleton();
            injectionBinder.Bind<CharacterManagementCallbacks>().ToSingleton();
            injectionBinder.Bind<ShopModel>().ToSingleton();
            injectionBinder.Bind<SpecialOffersModel>().ToSingleton();
            injectionBinder.Bind<SpecialOffersManager>().ToSingleton();

            Things.Bind<GachaItemModel>(new GachaItemModel());


            injectionBinder.Bind<ServerConnectionController>().ToSingleton();
        }


        /// <summary>
        /// Binds each signal to the command StrangeIoC runs when that signal is dispatched. The
        /// command is attached to the signal instance taken from the injector, so the cross-context
        /// signals bound in MapInjectiorBindings trigger these commands even when another context
        /// dispatches them.
        /// </summary>
        protected override void MapCommandBindings()
        {
            commandBinder.Bind<FileRequestSignal>().To<FileRequestCommand>();

            commandBinder.Bind<ConnectToServerSignal>().To<ConnectToServerCommand>();
            commandBinder.Bind<ServerResponseSignal>().To<ServerResponseCommand>();
            commandBinder.Bind<SelectZoneSignal>().To<SelectZoneCommand>();
            commandBinder.Bind<SendPingMessageSignal>().To<SendPingMessageCommand>();



            commandBinder.Bind<InitializeServerDependantSystemsSignal>().To<InitializeServerDependantSystemsCommand>();
            commandBinder.Bind<InitializeServerConnectionSignal>().To<InitializeServerConnectionCommand>();
            commandBinder.Bind<ReinitGameSignal>().To<ReinitGameCommand>();

            commandBinder.Bind<SendProtoNetMessageSignal>().To<SendProtoNetMessageCommand>(); // ProtobufNet

            commandBinder.Bind<InitTouchConsoleSignal>().To<InitTouchConsoleCommand>();
            commandBinder.Bind<DestroyTouchConsoleSignal>().To<DestroyTouchConsoleCommand>();
            commandBinder.Bind<SwitchStatsVisibilitySignal>().To<SwitchStatsVisibilityCommand>();
            commandBinder.Bind<InitLocaSignal>().To<InitLocaCommand>();
            commandBinder.Bind<DestroyLocaSignal>().To<DestroyLocaCommand>();
            commandBinder.Bind<RequestEnergyPreServerSignal>().To<RequestEnergyPreServerCommand>();
            commandBinder.Bind<LoginPreServerSignal>().To<LoginPreServerCommand>();

            commandBinder.Bind<FinishQuestPreServerSignal>().To<FinishQuestPreServerCommand>();
            commandBinder.Bind<UpdateAccountDataPreServerSignal>().To<UpdateAccountDataPreServerCommand>();
            commandBinder.Bind<ConnectToGPServicesSignal>().To<ConnectToGPServicesCommand>();
            commandBinder.Bind<ConnectToGameCenterSignal>().To<ConnectToGameCenterCommand>();
            commandBinder.Bind<RetrieveGameCenterPlayerDataSignal>().To<RetrieveGameCenterPlayerDataCommand>();
            commandBinder.Bind<ConnectToFacebookSignal>().To<ConnectToFacebookCommand>();
            commandBinder.Bind<SetAccountCredentialsPreServerSignal>().To<SetAccountCredentialsPreServerCommand>();
            commandBinder.Bind<LoginWithFacebookSignal>().To<LoginWithFacebookCommand>();
            commandBinder.Bind<SoftResetFacebookConnectionSignal>().To<SoftResetFacebookConnectionCommand>();

            commandBinder.Bind<SaveAccountDataSignal>().To<SaveAccountDataCommand>();
            commandBinder.Bind<LoadAccountDataSignal>().To<LoadAccountDataCommand>();
            commandBinder.Bind<DeleteAccountDataSignal>().To<DeleteAccountDataCommand>();
            commandBinder.Bind<LoadAccountPreferencesSignal>().To<LoadAccountPreferencesCommand>();

            commandBinder.Bind<StartIntroCinematicSignal>().To<StartIntroCinematicCommand>();
            commandBinder.Bind<GoToHomeSignal>().To<GoToHomeCommand>();
            commandBinder.Bind<GoToOtherPersonsHomeSignal>().To<GoToOtherPersonsHomeCommand>();
            commandBinder.Bind<LeaderboardRequestPreServerSignal>().To<LeaderboardRequestPreServerCommand>();
            commandBinder.Bind<StartBattleOfTitansSignal>().To<StartBattleOfTitansCommand>();
            commandBinder.Bind<StartAdventureModeStageSignal>().To<StartAdventureModeStageCommand>();
            commandBinder.Bind<QuickReplayStageSignal>().To<QuickReplayStageCommand>();
            commandBinder.Bind<ReplayStageSignal>().To<ReplayStageCommand>();
            commandBinder.Bind<StartNextStageSignal>().To<StartNextStageCommand>();
            commandBinder.Bind<QuickNextStageSignal>().To<QuickNextStageCommand>();
            commandBinder.Bind<GotoHomeScreenSignal>().To<StartNextStageCommand>();
            commandBinder.Bind<ShowAdventureModeSignal>().To<ShowAdventureModeCommand>();
            commandBinder.Bind<HideAdventureModeSignal>().To<HideAdventureModeCommand>();
            commandBinder.Bind<EndCombatPreServerSignal>().To<EndCombatPreServerCommand>();
            commandBinder.Bind<TextPopupSignal>().To<TextPopupCommand>();
            commandBinder.Bind<DamagePopupSignal>().To<DamagePopupCommand>();
            commandBinder.Bind<SkillPopupSignal>().To<SkillPopupCommand>();
            commandBinder.Bind<SwitchDoubleTimeSignal>().To<SwitchDoubleTimeCommand>();
            commandBinder.Bind<StartAdventureModeCombatPreServerSignal>().To<StartAdventureModeCombatPreServerCommand>();
            commandBinder.Bind<StartCombatSignal>().To<StartCombatCommand>();
            commandBinder.Bind<GetPvPOpponentsPreServerSignal>().To<GetPvPOpponentsPreServerCommand>();
            commandBinder.Bind<StartPvPPreServerSignal>().To<StartPvPPreServerCommand>();
            commandBinder.Bind<RefreshPvPOpponentsPreServerSignal>().To<RefreshPvPOpponentsPreServerCommand>();
            commandBinder.Bind<PvpRankingGetAllianceRankingPreServerSignal>().To<PvpRankingGetAllianceRankingPreServerCommand>();
            commandBinder.Bind<PvpRankingGetMyRankingPreServerSignal>().To<PvpRankingGetMyRankingPreServerCommand>();
            commandBinder.Bind<PvpRankingGetTopPlayersPreServerSignal>().To<PvpRankingGetTopPlayersPreServerCommand>();
            commandBinder.Bind<PvpRankingGetMyPvpStatusPreServerSignal>().To<PvpRankingGetMyPvpStatusPreServerCommand>();

            commandBinder.Bind<PvpRankingUpdateDivisionValuesPreServerSignal>().To<PvpRankingUpdateDivisionValuesPreServerCommand>();
            commandBinder.Bind<DoHeroFusionPreServerSignal>().To<DoHeroFusionPreServerCommand>();
            commandBinder.Bind<DoChaosMergePreServerSignal>().To<DoChaosMergePreServerCommand>();
            commandBinder.Bind<DoEvolutionPreServerSignal>().To<DoEvolutionPreServerCommand>();
            commandBinder.Bind<HeroEquipItemPreServerSignal>().To<HeroEquipItemPreServerCommand>();
            commandBinder.Bind<HeroSwapItemPreServerSignal>().To<HeroSwapItemPreServerCommand>();
            commandBinder.Bind<HeroUnequipItemPreServerSignal>().To<HeroUnequipItemPreServerCommand>();
            commandBinder.Bind<SellEquipmentPreServerSignal>().To<SellEquipmentPreServerCommand>();
            commandBinder.Bind<UpgradeEquipmentPreServerSignal>().To<UpgradeEquipmentPreServerCommand>();
            commandBinder.Bind<HeroSellPreServerSignal>().To<HeroSellPreServerCommand>();
            commandBinder.Bind<UpdateFormationPreServerSignal>().To<UpdateFormationPreServerCommand>();
            commandBinder.Bind<RequestRedeemGachaTicketPreServerSignal>().To<RequestRedeemGatchaPreServerTicket>();
            commandBinder.Bind<CheatPreServerSignal>().To<CheatPreServerCommand>();

            commandBinder.Bind<LoadLevelSignal>().To<LoadLevelCommand>();

            commandBinder.Bind<SavePreferencesOnServerPreServerSignal>().To<SavePreferencesOnServerPreServerCommand>();
        }

        /// <summary>
        /// This binding creates no mediator by itself. StrangeIoC creates a
        /// ServerSelectionDialogMediator when a ServerSelectionDialog view registers with this
        /// context.
        /// </summary>
        protected override void MapMediatorBindings()
        {
            MediationBinder.Bind<ServerSelectionDialog>().To<ServerSelectionDialogMediator>();
        }

        /// <summary>
        /// Each call ties one message type from the generated Commands list to the signal and
        /// command that handle it. Signal names do not always echo the message name:
        /// GetGuestHeroesServer uses GetGuestHeroesSignal, and BuyShopItemServer uses
        /// BuyCharGatchaSignal. Match by the message type, not by the signal name.
        /// </summary>
        protected override void MapNetworkCommands()
        {
            this.MapNetworkCommand<RegisterAccountServerSignal, RegisterAccountServerCommand>(Commands.Register);
            this.MapNetworkCommand<ChangePasswordServerSignal, ChangePasswordServerCommand>(Commands.ChangePassword);
            this.MapNetworkCommand<LoginServerSignal, LoginServerCommand>(Commands.Login);
            this.MapNetworkCommand<GetInitialDataServerSignal, GetInitialDataServerCommand>(Commands.InitialData);
            this.MapNetworkCommand<VersionCheckServerSignal, VersionCheckServerCommand>(Commands.VersionCheck);
            this.MapNetworkCommand<ServerShuttingdownServerSignal, ServerShuttingdownServerCommand>(Commands.ServerShuttingDown);
            this.MapNetworkCommand<GetCurrenciesServerSignal, GetCurrenciesServerCommand>(Commands.GetCurrencies);
            this.MapNetworkCommand<PushLogoutServerSignal, PushLogoutServerCommand>(Commands.Logout);
            this.MapNetworkCommand<RequestEnergyServerSignal, RequestEnergyServerCommand>(Commands.AdventureModeEnergy);
            this.MapNetworkCommand<GetPlayerXPServerSignal, GetPlayerXPServerCommand>(Commands.PlayerLevel);
            this.MapNetworkCommand<QuestStateChangedServerSignal, QuestStateChangedServerCommand>(Commands.QuestStateChanged);
            this.MapNetworkCommand<FinishQuestServerSignal, FinishQuestServerCommand>(Commands.FinishQuest);
            this.MapNetworkCommand<UpdateAccountDataServerSignal, UpdateAccountDataServerCommand>(Commands.UpdateAccountData);
            this.MapNetworkCommand<FeedbackServerSignal, FeedbackServerCommand>(Commands.Feedback);
            this.MapNetworkCommand<GetCollectionMapServerSignal, GetCollectionMapServerCommand>(Commands.CollectionMap);
            this.MapNetworkCommand<UpdateCollectionMapServerSignal, UpdateCollectionMapServerCommand>(Commands.CollectionMapUpdate);
            this.MapNetworkCommand<GetPlayerProfileServerSignal, GetPlayerProfileServerCommand>(Commands.PlayerProfile);
            this.MapNetworkCommand<CollectionMapEntrySeenServerSignal, CollectionMapEntrySeenServerCommand>(Commands.UpdateEntriesSeen);
            this.MapNetworkCommand<GetCollectorsIDInfoServerSignal, GetCollectorsIDInfoServerCommand>(Commands.CollectorsIdInfo);
            this.MapNetworkCommand<PlayerLevelUpServerSignal, PlayerLevelUpServerCommand>(Commands.PlayerLevelUp);
            this.MapNetworkCommand<GetVisitorCollectionMapServerSignal, GetVisitorCollectionMapServerCommand>(Commands.CollectionMapVisitor);
            this.MapNetworkCommand<GooglePlayAuthServerSignal, GooglePlayAuthServerCommand>(Commands.AndroidLogin);
            this.MapNetworkCommand<OverrideOldAccountServerSignal, OverrideOldAccountServerCommand>(Commands.OverrideOldAccount);
            this.MapNetworkCommand<GetPropertiesServerSignal, GetPropertiesServerCommand>(Commands.GetProperties);
            this.MapNetworkCommand<SavePropertiesServerSignal, SavePropertiesServerCommand>(Commands.SetProperties);
            this.MapNetworkCommand<SetAccountCredentialsServerSignal, SetAccountCredentialsServerCommand>(Commands.SetAccountCredentials);
            this.MapNetworkCommand<ValidateLoginCredentialsServerSignal, ValidateLoginCredentialsServerCommand>(Commands.ValidateLogin);
            this.MapNetworkCommand<FacebookLoginServerSignal, FacebookLoginServerCommand>(Commands.FacebookLogin);
            this.MapNetworkCommand<FacebookRegisterServerSignal, FacebookRegisterServerCommand>(Commands.FacebookRegister);
            this.MapNetworkCommand<OverrideOldFacebookAccountServerSignal, OverrideOldFacebookAccountServerCommand>(Commands.OverrideOldAccountFacebook);
            this.MapNetworkCommand<AllianceApplicationResolutionServerSignal, AllianceApplicationResolutionServerCommand>(Commands.AllianceApplicationResolution);
            this.MapNetworkCommand<ChangeAllianceMemberRoleServerSignal, ChangeAllianceMemberRoleServerCommand>(Commands.ChangeAllianceMemberRole);
            this.MapNetworkCommand<CreateAllianceServerSignal, CreateAllianceServerCommand>(Commands.CreateAlliance);
            this.MapNetworkCommand<GetAllianceInfoServerSignal, GetAllianceInfoServerCommand>(Commands.GetAllianceInfo);
            this.MapNetworkCommand<GetMyAllianceInfoServerSignal, GetMyAllianceInfoServerCommand>(Commands.GetMyAllianceInfo);
            this.MapNetworkCommand<GetPendingAllianceApplicationsServerSignal, GetPendingAllianceApplicationsServerCommand>(Commands.GetPendingAllianceApplications);
            this.MapNetworkCommand<GetRecommendedAlliancesServerSignal, GetRecommendedAlliancesServerCommand>(Commands.GetRecommandedAlliances);
            this.MapNetworkCommand<JoinAllianceServerSignal, JoinAllianceServerCommand>(Commands.JoinAlliance);
            this.MapNetworkCommand<KickAllianceMemberServerSignal, KickAllianceMemberServerCommand>(Commands.KickAllianceMember);
            this.MapNetworkCommand<LeaveAllianceServerSignal, LeaveAllianceServerCommand>(Commands.LeaveAlliance);
            this.MapNetworkCommand<ResolveAllianceApplicationServerSignal, ResolveAllianceApplicationServerCommand>(Commands.ResolveAllianceApplication);
            this.MapNetworkCommand<SearchForAllianceServerSignal, SearchForAllianceServerCommand>(Commands.SearchForAlliance);
            this.MapNetworkCommand<UpdateAllianceSettingsServerSignal, UpdateAllianceSettingsServerCommand>(Commands.UpdateAllianceSettings);
            this.MapNetworkCommand<GetAllianceMemberServerSignal, GetAllianceMemberServerCommand>(Commands.GetAllianceMembers);
            this.MapNetworkCommand<MemberJoinedAllianceServerSignal, MemberJoinedAllianceServerCommand>(Commands.AllianceMemberJoined);
            this.MapNetworkCommand<MemberLeftAllianceServerSignal, MemberLeftAllianceServerCommand>(Commands.AllianceMemberLeft);
            this.MapNetworkCommand<SendAndReceiveChatMessageServerSignal, SendAndReceiveChatMessageServerCommand>(Commands.AllianceChatMessage);
            this.MapNetworkCommand<GetAllianceLeaderboardServerSignal, GetAllianceLeaderboardServerCommand>(Commands.AllianceRankingPage);
            this.MapNetworkCommand<GetAlliancePreviousSeasonLeaderboardServerSignal, GetAlliancePreviousSeasonLeaderboardServerCommand>(Commands.AllianceRankingPrevSeasonPage);
            this.MapNetworkCommand<AllianceMemberOnlineServerSignal, AllianceMemberOnlineServerCommand>(Commands.AllianceMemberOnline);
            this.MapNetworkCommand<AllianceSeasonEventServerSignal, AllianceSeasonEventServerCommand>(Commands.AllianceSeasonEvent);
            this.MapNetworkCommand<ClaimAllianceSeasonRewardsServerSignal, ClaimAllianceSeasonRewardsServerCommand>(Commands.AllianceSeasonClaimRewards);
            this.MapNetworkCommand<GetAvailableSeasonRewardsServerSignal, GetAvailableSeasonRewardsServerCommand>(Commands.AllianceSeasonRewardsAvailable);
            this.MapNetworkCommand<CollectAdventureModeRewardServerSignal, CollectAdventureModeRewardServerCommand>(Commands.CollectStarReward);
            this.MapNetworkCommand<GetLeaderboardServerSignal, GetLeaderboardServerCommand>(Commands.LeaderBoardPage);
            this.MapNetworkCommand<GetGuestHeroesSignal, GetGuestHeroesCommand>(Commands.GetPlayersFormation);
            this.MapNetworkCommand<StartAdventureModeCombatServerSignal, StartAdventureModeCombatServerCommand>(Commands.StartAdventureModeCombat);
            this.MapNetworkCommand<EndPvECombatServerSignal, EndPvECombatServerCommand>(Commands.EndCombat);
            this.MapNetworkCommand<GetPvPOpponentsServerSignal, GetPvPOpponentsServerCommand>(Commands.GetPvpOpponents);
            this.MapNetworkCommand<RefreshPvPOpponentsServerSignal, RefreshPvPOpponentsServerCommand>(Commands.RefreshPvpOpponents);
            this.MapNetworkCommand<StartPvPCombatServerSignal, StartPvPCombatServerCommand>(Commands.StartPvpCombat);
            this.MapNetworkCommand<EndPvPCombatServerSignal, EndPvPCombatServerCommand>(Commands.EndPvpCombat);
            this.MapNetworkCommand<PvpRankingGetAllianceRankingServerSignal, PvpRankingGetAllianceRankingServerCommand>(Commands.GetAlliancePvPRanking);
            this.MapNetworkCommand<PvpRankingGetTopPlayersServerSignal, PvpRankingGetTopPlayersServerCommand>(Commands.GetPvPTop);
            this.MapNetworkCommand<PvpRankingGetMyRankingServerSignal, PvpRankingGetMyRankingServerCommand>(Commands.GetMyRanking);
            this.MapNetworkCommand<PvpRankingGetCurrentPvpStatusServerSignal, PvpRankingGetCurrentPvPStatusServerCommand>(Commands.GetCurrentPvPStatus);
            this.MapNetworkCommand<PvpRankingGetCurrentDivisionsServerSignal, PvpRankingGetCurrentDivisionsServerCommand>(Commands.GetCurrentDivisions);
            this.MapNetworkCommand<PvpRankingSeasonEndedRewardServerSignal, PvpRankingSeasonEndedRewardServerCommand>(Commands.SeasonRewardNotification);
            this.MapNetworkCommand<PvpRankingDivisionChangedServerSignal, PvpRankingDivisionChangedServerCommand>(Commands.NewPvPDivisionNotification);
            this.MapNetworkCommand<PvPSeasonRewardAvailableNotificationServerSignal, PvPSeasonRewardAvailableNotificationServerCommand>(Commands.PvpSeasonRewardAvaliableNotification);
            this.MapNetworkCommand<PvpSeasonEventServerSignal, PvpSeasonEventServerCommand>(Commands.PvpSeasonEvent);
            this.MapNetworkCommand<DoHeroFusionServerSignal, DoHeroFusionServerCommand>(Commands.HeroFusion);
            this.MapNetworkCommand<DoChaosMergeServerSignal, DoChaosMergeServerCommand>(Commands.HeroCombination);
            this.MapNetworkCommand<CollectChaosMergeServerSignal, CollectChaosMergeServerCommand>(Commands.CollectDoneHero);
            this.MapNetworkCommand<DoEvolutionServerSignal, DoEvolutionServerCommand>(Commands.HeroEvolution);
            this.MapNetworkCommand<HeroEquipItemsSignal, HeroEquipItemServerCommand>(Commands.HeroEquipItems);
            this.MapNetworkCommand<HeroSwapItemServerSignal, HeroSwapItemServerCommand>(Commands.HeroSwapItem);
            this.MapNetworkCommand<HeroUnequipItemServerSignal, HeroUnequipItemServerCommand>(Commands.HeroUnequipItem);
            this.MapNetworkCommand<SellEquipmentServerSignal, SellEquipmentServerCommand>(Commands.SellEquipmentItem);
            this.MapNetworkCommand<UpgradeEquipmentServerSignal, UpgradeEquipmentServerCommand>(Commands.LevelUpEquipmentItem);
            this.MapNetworkCommand<RankUpEquipmentServerSignal, RankUpEquipmentServerCommand>(Commands.RankUpEquipmentItem);
            this.MapNetworkCommand<IdentifyEquipmentServerSignal, IdentifyEquipmentServerCommand>(Commands.IdentifyEquipmentItem);
            this.MapNetworkCommand<HeroSellServerSignal, HeroSellServerCommand>(Commands.SellHero);
            this.MapNetworkCommand<HeroAssignUpgradePointsServerSignal, HeroAssignUpgradePointsServerCommand>(Commands.AssignUpgradePoints);
            this.MapNetworkCommand<GetShopItemsServerSignal, GetShopItemsServerCommand>(Commands.ShopItems);
            this.MapNetworkCommand<BuyCharGatchaSignal, BuyShopItemServerCommand>(Commands.ShopBuyItem);
            this.MapNetworkCommand<PaymentCompleteSignal, PaymentCompleteCommand>(Commands.Payment);
            this.MapNetworkCommand<GetFacebookRequestIdSignal, GetFacebookRequestIdServerCommand>(Commands.GetFacebookRequestId);
            this.MapSilentOrbitCommand<GameCoreGetCashHashSignal, GameCoreGetCashHashCommand>(Commands.GameCoreGetCashHash);
            this.MapNetworkCommand<SpecialOfferReceivedServerSignal, SpecialOfferReceivedServerCommand>(Commands.GameCoreSpecialOffer);
            this.MapNetworkCommand<PrimeDayServerSignal, PrimeDayServerCommand>(Commands.PrimeDay);
            this.MapNetworkCommand<UpdateFormationServerSignal, UpdateFormationServerCommand>(Commands.SetHeroFormation);
            this.MapNetworkCommand<RedeemGachaTicketServerSignal, RedeemGachaTicketServerCommand>(Commands.RedeemGachaTickets);
            this.MapNetworkCommand<CheatServerSignal, CheatServerCommand>(Commands.Cheat);
        }

        /// <summary>
        /// Copies instances from the injector into Things so that code outside injection can reach
        /// them. For types bound above with ToSingleton or ToValue, the object handed to Things is
        /// the very one injected elsewhere, so a change made through either route is visible
        /// through the other. GetInstance also creates any singleton that has not been built yet,
        /// which means those constructors run now rather than on first injection.
        /// </summary>
        private void TransferBindings()
        {
            // Registering the injector itself lets code that reads from Things resolve further
            // bindings on its own, without being injected.
            Things.Bind(injectionBinder.injector);
            Things.Bind(injectionBinder.GetInstance<AccountDataModel>());

            Things.Bind(injectionBinder.GetInstance<TimeCallbacks>());
            Things.Bind(injectionBinder.GetInstance<AdventureModeModel>());
            Things.Bind(injectionBinder.GetInstance<CombatModel>());
            
            // UIManager and LoadingTransitionAnimationController resolve to the scene objects
            // found in MapInjectiorBindings, not to new instances.
            Things.Bind(injectionBinder.GetInstance<UIManager>());
            Things.Bind(injectionBinder.GetInstance<AssetBundleModel>());
            Things.Bind(injectionBinder.GetInstance<IconFactory>());
            Things.Bind(injectionBinder.GetInstance<CashModel>());
            Things.Bind(injectionBinder.GetInstance<EnergyModel>());
            Things.Bind(injectionBinder.GetInstance<AccountCallbacks>());

            Things.Bind(injectionBinder.GetInstance<IPoolModel>());
            
            Things.Bind(injectionBinder.GetInstance<VersionsModel>());
            Things.Bind(injectionBinder.GetInstance<FileDataModel>());
            Things.Bind(injectionBinder.GetInstance<ConnectionModel>());
            
            Things.Bind(injectionBinder.GetInstance<CharacterIconFactory>());
            Things.Bind(injectionBinder.GetInstance<ChallengesCallbacks>());

            Things.Bind(injectionBinder.GetInstance<LoadingTransitionAnimationController>());

            Things.Bind(injectionBinder.GetInstance<SkillDatabase>());
            Things.Bind(injectionBinder.GetInstance<EquipmentBalancingModel>());
            Things.Bind(injectionBinder.GetInstance<LootGatchaBalancingModel>());
            Things.Bind(injectionBinder.GetInstance<FusionsBalancingModel>());
            Things.Bind(injectionBinder.GetInstance<EquipmentInventoryModel>());
        }

        /// <summary>
        /// Runs the base configuration and then the transfer into Things, in that order.
        /// </summary>
        public override void Execute()
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            base.Execute();
            // TransferBindings asks injectionBinder for instances of types bound in
            // MapInjectiorBindings, so it has to run after those bindings exist. Keep it after
            // base.Execute, not before.
            TransferBindings();
            stopwatch.Stop();
        }
    }
}
