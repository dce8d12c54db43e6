/*
 * Configures dependency injection for running the game without a live server. Services, models,
 * signals and callback holders are bound in the StrangeIoC injection binder, client signals are
 * mapped to the commands they run, and server command ids are tied to signal instances. The socket
 * service is a FakeServerConnectionService, and a separate ServerCommandModel named "responses"
 * receives fake signal and command pairs for a subset of command ids. The regular server signal
 * and command pairs are mapped by the same ids in MapNetworkCommands. Execute runs the base
 * configuration first and then TransferBindings, which copies bound instances into the static
 * Things registry together with fake payment, tracking and notification services.
 */
using Assets.Sources.ElroRia.Hellraiser.PvP.Models;
using Core.Net;
using Core.Payment;
using Core.PushNotifications;
using Core.Tracking;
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
using ElroRia.Hellraiser.CollectionMap.Commands;
using ElroRia.Hellraiser.CollectionMap.Models;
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
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses;
using ElroRia.Hellraiser.OfflineMode.Services;
using ElroRia.Hellraiser.PvP.Commands;
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.Hellraiser.Quests.Commands;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.RewardSystem.Controllers;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.Net.Commands;
using ElroRia.Hellraiser.Shop.Net.Signals;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.SpecialOffers.Net;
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
using Sources.ElroRia.Hellraiser.OfflineMode.Services;
using SourcesCore.Preferences.Source.Commands;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.framework.api;
using strange.framework.impl;
using UnityEngine;

namespace ElroRia.Hellraiser.OfflineMode.Commands
{
	using Commands = ElroRia.Hellraiser.Net.Generated.Commands;

	/// <summary>
	/// Offline variant of the gameplay configuration. It overrides the mapping hooks of
	/// AGameplayConfigCommand and adds a transfer into Things at the end of Execute. The mapping
	/// methods depend on each other's order. MapFakeResponses needs the "responses" model bound
	/// first, and TransferBindings needs every type it resolves to be bound already.
	/// </summary>
	public class OfflineGameConfigureCommand : AGameplayConfigCommand
	{
		/// <summary>
		/// Holds no state of its own; all work happens in the overridden mapping methods and in
		/// Execute.
		/// </summary>
		public OfflineGameConfigureCommand()
			: base()
		{
		}

		/// <summary>
		/// Registers every injectable type. Order inside matters in places: the server models are
		/// bound and resolved before MapFakeResponses uses them. Scene objects are also looked up
		/// during binding, so the scene must already be loaded when this runs. Most bindings use
		/// ToSingleton, which gives one shared instance per binder, created on first resolve.
		/// </summary>
		protected override void MapInjectiorBindings()
		{
			//Utility - General
			injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton();
			// Binds the concrete ActorFactory to itself, so consumers inject the class directly
			// and all share one instance.
			injectionBinder.Bind<ActorFactory>().To<ActorFactory>().ToSingleton();
			injectionBinder.Bind<IPoolModel>().To<PoolModel>().ToSingleton();
			// Bind<T>().ToSingleton() without a To call binds the type to itself; most models
			// below follow this pattern.
			injectionBinder.Bind<LevelTransitionModel>().ToSingleton();
			// VersionsModel, FileDataModel and AssetBundleModel are among the instances
			// TransferBindings later copies into Things. Their singleton binding keeps Things and
			// injected consumers on the same object; a transient binding would hand Things a
			// separate instance.
			injectionBinder.Bind<VersionsModel>().ToSingleton();
			injectionBinder.Bind<GeneralCallbacks>().ToSingleton();
			injectionBinder.Bind<FileDataModel>().ToSingleton();
			injectionBinder.Bind<AssetBundleModel>().ToSingleton();

			//Server
			ISocketService fakeConnectionService = new FakeServerConnectionService();

			// The single fake connection is registered both with the injector and in Things, so
			// injected code and code reading Things use the same object. Replacing it in one place
			// but not the other would give the two sides different connections.
			injectionBinder.Bind<ISocketService>().ToValue(fakeConnectionService);
			Things.Bind<ISocketService>(fakeConnectionService);

			// Two ServerCommandModel singletons exist side by side. This named "responses" one
			// collects the fake mappings made in MapFakeResponses, and the unnamed one on the next
			// line is cached as serverCommandBinder. CrossContext makes both bindings visible to
			// other StrangeIoC contexts.
			injectionBinder.Bind<ServerCommandModel>().ToSingleton().ToName("responses").CrossContext();
			injectionBinder.Bind<ServerCommandModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<IServerCoreCommandModel>().To<ServerCoreCommandModel>().ToSingleton().CrossContext();
			// Resolving here creates the singletons immediately and stores them in the fields
			// serverCommandBinder and serverCoreCommandBinder. The unnamed binding resolves to its
			// own instance, separate from the named "responses" one.
			serverCommandBinder = injectionBinder.GetInstance<ServerCommandModel>();
			serverCoreCommandBinder = injectionBinder.GetInstance<IServerCoreCommandModel>();
			// These connection signals and models are CrossContext singletons, so every context
			// that injects one of them gets the same instance.
			injectionBinder.Bind<ConnectToServerSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ServerResponseSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ZoneSelectedSignal>().ToSingleton().CrossContext();
			// ConnectionModel is also copied into Things by TransferBindings, so it must stay a
			// singleton for both sides to share state.
			injectionBinder.Bind<ConnectionModel>().ToSingleton().CrossContext();
			injectionBinder.Bind<SentMessagesModel>().ToSingleton().CrossContext();
			// ServerConnectionCallbacks is bound without CrossContext, so its instance is shared
			// only within this context.
			injectionBinder.Bind<ServerConnectionCallbacks>().ToSingleton();

			// Must run after the "responses" binding above, because MapFakeResponses resolves that
			// named model. Calling it earlier would find no binding under that name.
			MapFakeResponses();

			// Bound as a CrossContext singleton like the other connection signals; its command is
			// attached in MapCommandBindings.
			injectionBinder.Bind<SendProtoNetMessageSignal>().ToSingleton().CrossContext();

			//Views
			UIManager uiManager = GameObject.Find("UIRoot").GetComponent<UIManager>();
			// GameObject.Find returns null when no active object named UIRoot exists, and
			// GetComponent on that null then throws. The scene therefore needs such an object
			// carrying a UIManager before configuration runs. The found instance is bound by
			// value, so the injector never creates a UIManager itself.
			injectionBinder.Bind<UIManager>().ToValue(uiManager);
			// FindObjectOfType returns null when no active LoadingTransitionAnimationController
			// exists, so the value bound on the next line can be null. TransferBindings later
			// passes this same value on to Things.
			LoadingTransitionAnimationController loadingSwitcher = Object.FindObjectOfType<LoadingTransitionAnimationController>();
			injectionBinder.Bind<LoadingTransitionAnimationController>().ToValue(loadingSwitcher);

			//Console
			injectionBinder.Bind<ITouchConsoleCommandHandler>().To<TouchConsoleCommandHandler>().ToSingleton();

			//Localization
			injectionBinder.Bind<LocaModel>().ToSingleton();

			//Services - General:
			Things.Bind<IAccountPreferenceModel>(new PreferenceModel());
			// IAccountPreferenceModel on the line above goes only into Things, not the injector.
			// The models from this line on are injector singletons.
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
			injectionBinder.Bind<CollectionMapCallbacks>().ToSingleton();
			// FacebookModel is likewise created here and placed only in Things, so injected
			// consumers cannot resolve it from this binder.
			Things.Bind<FacebookModel>(new FacebookModel());

			//Saving and Loading
			injectionBinder.Bind<AccountDataModel>().ToSingleton().CrossContext();
			// The save, load, delete and preference signals are CrossContext singletons so other
			// contexts dispatch the same instances. Their commands are bound in
			// MapCommandBindings, and AccountDataModel is also copied into Things.
			injectionBinder.Bind<SaveAccountDataSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<LoadAccountDataSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<DeleteAccountDataSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<LoadAccountPreferencesSignal>().ToSingleton().CrossContext();

			//Rewards
			injectionBinder.Bind<OpenDialogTransitionOp>().To<OpenDialogTransitionOp>();
			// Neither transition op is a singleton, so each injection yields a fresh instance
			// rather than a shared one.
			injectionBinder.Bind<ServerCommandTransitionOp>().To<ServerCommandTransitionOp>();
			// IconFactory is copied into Things by TransferBindings, so keep it a singleton for
			// both sides to see the same factory.
			injectionBinder.Bind<IconFactory>().ToSingleton();
			injectionBinder.Bind<NotificationManager>().ToSingleton();

			//Balancing Data
			injectionBinder.Bind<BalancingDataLoaderService>().ToSingleton();
			// Balancing models are singletons, so every consumer shares one instance of each.
			// EquipmentBalancingModel, LootGatchaBalancingModel and FusionsBalancingModel are also
			// copied into Things later.
			injectionBinder.Bind<ActorsBalancingModel>().ToSingleton();
			injectionBinder.Bind<CombinationCostModel>().ToSingleton();
			injectionBinder.Bind<FusionsBalancingModel>().ToSingleton();
			injectionBinder.Bind<EvolutionBalancingModel>().ToSingleton();
			injectionBinder.Bind<PlayerBalancingModel>().ToSingleton();
			injectionBinder.Bind<EquipmentBalancingModel>().ToSingleton();
			injectionBinder.Bind<LootGatchaBalancingModel>().ToSingleton();
			injectionBinder.Bind<PvpStageBalancingModel>().ToSingleton();
			injectionBinder.Bind<DivisionBalancingModel>().ToSingleton();

			//Reward System
			injectionBinder.Bind<RewardController>().ToSingleton();
			// Bound to itself as a singleton; TransferBindings copies this instance into Things.
			injectionBinder.Bind<CharacterIconFactory>().To<CharacterIconFactory>().ToSingleton();

			//Adventure Mode
			injectionBinder.Bind<AdventureModeModel>().ToSingleton();
			injectionBinder.Bind<AdventureModeCallbacks>().ToSingleton();
			// The interface is bound to an implementation, so consumers depend only on
			// ISkillsPanelFactory and the concrete class is chosen here alone.
			injectionBinder.Bind<ISkillsPanelFactory>().To<SkillsPanelFactory>().ToSingleton();

			//Combat related
			injectionBinder.Bind<CombatFormulas>().ToSingleton();
			injectionBinder.Bind<SkillDatabase>().ToSingleton();
			injectionBinder.Bind<IShortTermMemory>().To<ShortTermMemory>().ToSingleton();
			injectionBinder.Bind<FormationConfiguration>().ToSingleton();
			// CombatModel and SkillDatabase both go to Things later as well, so they must stay
			// singletons.
			injectionBinder.Bind<CombatModel>().ToSingleton();
			injectionBinder.Bind<ConstantBalancingModel>().ToSingleton();
			injectionBinder.Bind<IStageFactory>().To<StageFactory>().ToSingleton();
			injectionBinder.Bind<CombatCallbacks>().ToSingleton();
			// SwitchDoubleTimeSignal is a singleton, so any consumer that dispatches it uses the
			// instance mapped to SwitchDoubleTimeCommand in MapCommandBindings.
			injectionBinder.Bind<SwitchDoubleTimeSignal>().ToSingleton();
			injectionBinder.Bind<ICombatTimeService>().To<CombatTimeService>().ToSingleton();
			injectionBinder.Bind<ChallengesCallbacks>().ToSingleton();

			//PvP
			injectionBinder.Bind<PvPCallbacks>().ToSingleton();
			// The PvP bindings are plain singletons; neither is CrossContext.
			injectionBinder.Bind<PvPFightingPitModel>().ToSingleton();

			//Character Management
			injectionBinder.Bind<CharacterManagementCallbacks>().ToSingleton();

			//Shop
			injectionBinder.Bind<ShopModel>().ToSingleton();

			//Special Offers
			injectionBinder.Bind<SpecialOffersModel>().ToSingleton();
			injectionBinder.Bind<SpecialOffersManager>().ToSingleton();

			//Gacha
			Things.Bind<GachaItemModel>(new GachaItemModel());


			//Login
			injectionBinder.Bind<ServerConnectionController>().ToSingleton();
		}

		/// <summary>
		/// Ties fake response handlers to server command ids in the "responses" model. For each id,
		/// a signal singleton is bound, mapped to a fake command, and registered with the model
		/// under that id. Commands here refers to the generated type named by the alias at the top
		/// of the namespace, not to this namespace.
		/// </summary>
		private void MapFakeResponses()
		{
			// Resolves the named singleton. Every fake mapping below, including the alliance ones,
			// goes into this model and not into serverCommandBinder.
			ServerCommandModel model = injectionBinder.GetInstance<ServerCommandModel>("responses");

			// StartAdventureModeCombat is registered twice, once with FakeCombatResponseSignal and
			// once with FakeAdventureModeCombatSignal. How the model treats two signals under one
			// id is decided by RegisterSignal, so read it before adding or removing either line.
			MapFakeNetworkCommand<FakeCombatResponseSignal, FakeStartCombatCommand>(Commands.StartAdventureModeCombat, model);
			MapFakeNetworkCommand<FakeAdventureModeCombatSignal, FakeAdventureModeCombatCommand>(Commands.StartAdventureModeCombat, model);
			MapFakeNetworkCommand<FakeSendCombatResultSignal, FakeSendCombatResultCommand>(Commands.EndCombat, model);
			MapFakeNetworkCommand<FakeLoginSignal, FakeLoginCommand>(Commands.Login, model);

			MapFakeNetworkCommand<FakeInitialDataSignal, FakeInitialDataCommand>(Commands.InitialData, model);
			// Register is answered through FakeRegisterAccountSignal by
			// FakeRequestLoginDataCommand, not by a register-specific command.
			MapFakeNetworkCommand<FakeRegisterAccountSignal, FakeRequestLoginDataCommand>(Commands.Register, model);
			MapFakeNetworkCommand<FakeVersionCheckSignal, FakeVersionCheckCommand>(Commands.VersionCheck, model);
			MapFakeNetworkCommand<FakeRedeemGachaSignal, FakeRedeemGachaCommand>(Commands.RedeemGachaTickets, model);
			MapFakeNetworkCommand<FakeCheatServerSignal, FakeCheatServerCommand>(Commands.Cheat, model);

			//Offline Preferences
			MapFakeNetworkCommand<FakeGetPropertiesServerSignal, FakeGetPropertiesServerCommand>(Commands.GetProperties, model);
			// The property get and set ids are faked here, and the same ids are also mapped to the
			// regular server signals in MapNetworkCommands.
			MapFakeNetworkCommand<FakeSetPropertiesServerSignal, FakeSetPropertiesServerCommand>(Commands.SetProperties, model);
			// The alliance fakes are registered into the same model by the helper below.
			MapAllianceServerCommand(model);
		}

		/// <summary>
		/// Registers one fake signal and command pair per alliance command id. Each id here also
		/// appears in the alliance block of MapNetworkCommands, where it is tied to the regular
		/// server signal. Renaming an id in one place but not the other would split them.
		/// </summary>
		private void MapAllianceServerCommand(ServerCommandModel model)
		{
			MapFakeNetworkCommand<FakeAllianceApplicationResolutionServerCommandServerSignal, FakeAllianceApplicationResolutionServerCommandServerCommand>(Commands.AllianceApplicationResolution, model);
			MapFakeNetworkCommand<FakeChangeAllianceMemberRoleServerCommandServerSignal, FakeChangeAllianceMemberRoleServerCommandServerCommand>(Commands.ChangeAllianceMemberRole, model);
			MapFakeNetworkCommand<FakeCreateAllianceServerCommandServerSignal, FakeCreateAllianceServerCommandServerCommand>(Commands.CreateAlliance, model);
			MapFakeNetworkCommand<FakeGetAllianceInfoServerCommandServerSignal, FakeGetAllianceInfoServerCommandServerCommand>(Commands.GetAllianceInfo, model);
			MapFakeNetworkCommand<FakeGetMyAllianceInfoServerCommandServerSignal, FakeGetMyAllianceInfoServerCommandServerCommand>(Commands.GetMyAllianceInfo, model);
			MapFakeNetworkCommand<FakeGetPendingAllianceApplicationsServerCommandServerSignal, FakeGetPendingAllianceApplicationsServerCommandServerCommand>(Commands.GetPendingAllianceApplications, model);
			MapFakeNetworkCommand<FakeGetRecommendedAlliancesServerSignal, FakeGetRecommendedAlliancesServerCommand>(Commands.GetRecommandedAlliances, model);
			MapFakeNetworkCommand<FakeJoinAllianceServerCommandServerSignal, FakeJoinAllianceServerCommandServerCommand>(Commands.JoinAlliance, model);
			MapFakeNetworkCommand<FakeKickAllianceMemberServerCommandServerSignal, FakeKickAllianceMemberServerCommandServerCommand>(Commands.KickAllianceMember, model);
			MapFakeNetworkCommand<FakeLeaveAllianceServerCommandServerSignal, FakeLeaveAllianceServerCommandServerCommand>(Commands.LeaveAlliance, model);
			MapFakeNetworkCommand<FakeResolveAllianceApplicationServerCommandServerSignal, FakeResolveAllianceApplicationServerCommandServerCommand>(Commands.ResolveAllianceApplication, model);
			MapFakeNetworkCommand<FakeSearchForAllianceServerCommandServerSignal, FakeSearchForAllianceServerCommandServerCommand>(Commands.SearchForAlliance, model);
			MapFakeNetworkCommand<FakeUpdateAllianceSettingsServerCommandServerSignal, FakeUpdateAllianceSettingsServerCommandServerCommand>(Commands.UpdateAllianceSettings, model);
			MapFakeNetworkCommand<FakeGetAllianceMemberServerSignal, FakeGetAllianceMemberServerCommand>(Commands.GetAllianceMembers, model);
			MapFakeNetworkCommand<FakeMemberJoinedAllianceServerSignal, FakeMemberJoinedAllianceServerCommand>(Commands.AllianceMemberJoined, model);
			MapFakeNetworkCommand<FakeMemberLeftAllianceServerSignal, FakeMemberLeftAllianceServerCommand>(Commands.AllianceMemberLeft, model);
			MapFakeNetworkCommand<FakeSendAndReceiveChatMessageServerSignal, FakeSendAndReceiveChatMessageServerCommand>(Commands.AllianceChatMessage, model);
			MapFakeNetworkCommand<FakeGetAllianceLeaderboardServerSignal, FakeGetAllianceLeaderboardServerCommand>(Commands.AllianceRankingPage, model);
			MapFakeNetworkCommand<FakeGetAlliancePreviousSeasonLeaderboardServerSignal, FakeGetAlliancePreviousSeasonLeaderboardServerCommand>(Commands.AllianceRankingPrevSeasonPage, model);
			MapFakeNetworkCommand<FakeAllianceMemberOnlineServerSignal, FakeAllianceMemberOnlineServerCommand>(Commands.AllianceMemberOnline, model);
			MapFakeNetworkCommand<FakeAllianceSeasonEventServerSignal, FakeAllianceSeasonEventServerCommand>(Commands.AllianceSeasonEvent, model);
		}

		/// <summary>
		/// Generic helper behind every fake mapping. Binding the signal as a singleton first makes
		/// the GetInstance call below return the shared instance, so the object registered with the
		/// model is the same one any injected consumer receives. With a transient binding, each
		/// resolve would produce a different object. The constraints restrict TSignal to
		/// ServerClientSignal and TCommand to Command.
		/// </summary>
		protected void MapFakeNetworkCommand<TSignal, TCommand>(Commands cmd, ServerCommandModel model)
			where TSignal : ServerClientSignal
			where TCommand : Command
		{
			injectionBinder.Bind<TSignal>().ToSingleton();
			// Maps the signal type to the fake command in the command binder, so dispatching the
			// signal runs TCommand.
			commandBinder.Bind<TSignal>()
				.To<TCommand>();

			// Registers the singleton under the numeric command id; Commands.Login, for example,
			// is passed as its int value. The model then holds the pair of that id and this signal
			// instance.
			model.RegisterSignal(
				injectionBinder.GetInstance<TSignal>(),
				(int) cmd);
		}

		/// <summary>
		/// Maps client-side signals to the commands they run. Most signals here get one command of
		/// their own; the line for GotoHomeScreenSignal shows the one shared case.
		/// </summary>
		protected override void MapCommandBindings()
		{
			//FileLoader
			commandBinder.Bind<FileRequestSignal>().To<FileRequestCommand>();

			//Network
			commandBinder.Bind<ConnectToServerSignal>().To<ConnectToServerCommand>();
			// ServerResponseSignal was bound as a CrossContext singleton in MapInjectiorBindings;
			// this line attaches ServerResponseCommand to it.
			commandBinder.Bind<ServerResponseSignal>().To<ServerResponseCommand>();
			commandBinder.Bind<SelectZoneSignal>().To<SelectZoneCommand>();
			commandBinder.Bind<SendPingMessageSignal>().To<SendPingMessageCommand>();
			commandBinder.Bind<InitializeServerDependantSystemsSignal>().To<InitializeServerDependantSystemsCommand>();
			commandBinder.Bind<InitializeServerConnectionSignal>().To<InitializeServerConnectionCommand>();
			commandBinder.Bind<ReinitGameSignal>().To<ReinitGameCommand>();
			// SendProtoNetMessageSignal's singleton was bound in MapInjectiorBindings after
			// MapFakeResponses; this line gives it its command.
			commandBinder.Bind<SendProtoNetMessageSignal>().To<SendProtoNetMessageCommand>();

			//Console
			commandBinder.Bind<InitTouchConsoleSignal>().To<InitTouchConsoleCommand>();
			// Console create and destroy are separate signal and command pairs, so each direction
			// can be dispatched on its own.
			commandBinder.Bind<DestroyTouchConsoleSignal>().To<DestroyTouchConsoleCommand>();

			//FPS
			commandBinder.Bind<SwitchStatsVisibilitySignal>().To<SwitchStatsVisibilityCommand>();

			//Localization
			commandBinder.Bind<InitLocaSignal>().To<InitLocaCommand>();
			commandBinder.Bind<DestroyLocaSignal>().To<DestroyLocaCommand>();

			//Network client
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

			//Saving Loading
			commandBinder.Bind<SaveAccountDataSignal>().To<SaveAccountDataCommand>();
			// The load and delete signals map to their own commands; the signal singletons come
			// from the saving and loading block of MapInjectiorBindings.
			commandBinder.Bind<LoadAccountDataSignal>().To<LoadAccountDataCommand>();
			commandBinder.Bind<DeleteAccountDataSignal>().To<DeleteAccountDataCommand>();
			commandBinder.Bind<LoadAccountPreferencesSignal>().To<LoadAccountPreferencesCommand>();

			//Battle Of Titans
			commandBinder.Bind<StartIntroCinematicSignal>().To<StartIntroCinematicCommand>();

			//Home
			commandBinder.Bind<GoToHomeSignal>().To<GoToHomeCommand>();
			commandBinder.Bind<GoToOtherPersonsHomeSignal>().To<GoToOtherPersonsHomeCommand>();
			commandBinder.Bind<LeaderboardRequestPreServerSignal>().To<LeaderboardRequestPreServerCommand>();

			//Battle Of Titans
			commandBinder.Bind<StartBattleOfTitansSignal>().To<StartBattleOfTitansCommand>();

			//Adventure Mode
			commandBinder.Bind<StartAdventureModeStageSignal>().To<StartAdventureModeStageCommand>();
			commandBinder.Bind<QuickReplayStageSignal>().To<QuickReplayStageCommand>();
			commandBinder.Bind<ReplayStageSignal>().To<ReplayStageCommand>();
			commandBinder.Bind<StartNextStageSignal>().To<StartNextStageCommand>();
			commandBinder.Bind<QuickNextStageSignal>().To<QuickNextStageCommand>();
			// GotoHomeScreenSignal is mapped to StartNextStageCommand, the same command as
			// StartNextStageSignal, so both dispatches run that command.
			commandBinder.Bind<GotoHomeScreenSignal>().To<StartNextStageCommand>();
			commandBinder.Bind<ShowAdventureModeSignal>().To<ShowAdventureModeCommand>();
			commandBinder.Bind<HideAdventureModeSignal>().To<HideAdventureModeCommand>();

			//Combat
			commandBinder.Bind<EndCombatPreServerSignal>().To<EndCombatPreServerCommand>();
			commandBinder.Bind<TextPopupSignal>().To<TextPopupCommand>();
			// Damage, skill and text popups each have their own signal type but follow the same
			// pattern of one command per signal.
			commandBinder.Bind<DamagePopupSignal>().To<DamagePopupCommand>();
			commandBinder.Bind<SkillPopupSignal>().To<SkillPopupCommand>();
			commandBinder.Bind<SwitchDoubleTimeSignal>().To<SwitchDoubleTimeCommand>();
			commandBinder.Bind<StartAdventureModeCombatPreServerSignal>().To<StartAdventureModeCombatPreServerCommand>();
			commandBinder.Bind<StartCombatSignal>().To<StartCombatCommand>();

			// PvP
			commandBinder.Bind<GetPvPOpponentsPreServerSignal>().To<GetPvPOpponentsPreServerCommand>();
			commandBinder.Bind<StartPvPPreServerSignal>().To<StartPvPPreServerCommand>();
			// Refreshing PvP opponents has a separate pre-server signal from fetching them, each
			// with its own command.
			commandBinder.Bind<RefreshPvPOpponentsPreServerSignal>().To<RefreshPvPOpponentsPreServerCommand>();

			// Character Management
			commandBinder.Bind<DoHeroFusionPreServerSignal>().To<DoHeroFusionPreServerCommand>();
			commandBinder.Bind<DoChaosMergePreServerSignal>().To<DoChaosMergePreServerCommand>();
			commandBinder.Bind<DoEvolutionPreServerSignal>().To<DoEvolutionPreServerCommand>();

			// Equip/Unequip
			commandBinder.Bind<HeroEquipItemPreServerSignal>().To<HeroEquipItemPreServerCommand>();
			commandBinder.Bind<HeroUnequipItemPreServerSignal>().To<HeroUnequipItemPreServerCommand>();

			//Equipment
			commandBinder.Bind<SellEquipmentPreServerSignal>().To<SellEquipmentPreServerCommand>();
			commandBinder.Bind<UpgradeEquipmentPreServerSignal>().To<UpgradeEquipmentPreServerCommand>();

			//Sell Hero
			commandBinder.Bind<HeroSellPreServerSignal>().To<HeroSellPreServerCommand>();

			//Team Configuration
			commandBinder.Bind<UpdateFormationPreServerSignal>().To<UpdateFormationPreServerCommand>();

			//Gacha
			commandBinder.Bind<RequestRedeemGachaTicketPreServerSignal>().To<RequestRedeemGatchaPreServerTicket>();

			//Cheat
			commandBinder.Bind<CheatPreServerSignal>().To<CheatPreServerCommand>();

			// Level Transition
			commandBinder.Bind<LoadLevelSignal>().To<LoadLevelCommand>();

			commandBinder.Bind<SavePreferencesOnServerPreServerSignal>().To<SavePreferencesOnServerPreServerCommand>();
		}

		/// <summary>
		/// Only one view is mediated in this configuration: ServerSelectionDialog with
		/// ServerSelectionDialogMediator.
		/// </summary>
		protected override void MapMediatorBindings()
		{
			MediationBinder.Bind<ServerSelectionDialog>().To<ServerSelectionDialogMediator>();
		}

		/// <summary>
		/// Maps server signals to commands by command id through the inherited MapNetworkCommand.
		/// Unlike MapFakeNetworkCommand, it takes no model argument. Several ids here, such as
		/// Login, InitialData, Register, VersionCheck, StartAdventureModeCombat, EndCombat, Cheat,
		/// the property ids and the alliance ids, also have a fake mapping in the "responses"
		/// model. A change to one side for those ids may need the other side kept in step.
		/// </summary>
		protected override void MapNetworkCommands()
		{
			MapNetworkCommand<RegisterAccountServerSignal, RegisterAccountServerCommand>(Commands.Register);
			MapNetworkCommand<ChangePasswordServerSignal, ChangePasswordServerCommand>(Commands.ChangePassword);
			MapNetworkCommand<LoginServerSignal, LoginServerCommand>(Commands.Login);
			MapNetworkCommand<GetInitialDataServerSignal, GetInitialDataServerCommand>(Commands.InitialData);
			MapNetworkCommand<VersionCheckServerSignal, VersionCheckServerCommand>(Commands.VersionCheck);
			MapNetworkCommand<ServerShuttingdownServerSignal, ServerShuttingdownServerCommand>(Commands.ServerShuttingDown);
			MapNetworkCommand<GetCurrenciesServerSignal, GetCurrenciesServerCommand>(Commands.GetCurrencies);
			MapNetworkCommand<PushLogoutServerSignal, PushLogoutServerCommand>(Commands.Logout);
			MapNetworkCommand<RequestEnergyServerSignal, RequestEnergyServerCommand>(Commands.AdventureModeEnergy);
			MapNetworkCommand<GetPlayerXPServerSignal, GetPlayerXPServerCommand>(Commands.PlayerLevel);
			MapNetworkCommand<QuestStateChangedServerSignal, QuestStateChangedServerCommand>(Commands.QuestStateChanged);
			MapNetworkCommand<FinishQuestServerSignal, FinishQuestServerCommand>(Commands.FinishQuest);
			MapNetworkCommand<UpdateAccountDataServerSignal, UpdateAccountDataServerCommand>(Commands.UpdateAccountData);
			MapNetworkCommand<FeedbackServerSignal, FeedbackServerCommand>(Commands.Feedback);
			MapNetworkCommand<GetCollectionMapServerSignal, GetCollectionMapServerCommand>(Commands.CollectionMap);
			MapNetworkCommand<UpdateCollectionMapServerSignal, UpdateCollectionMapServerCommand>(Commands.CollectionMapUpdate);
			MapNetworkCommand<GetPlayerProfileServerSignal, GetPlayerProfileServerCommand>(Commands.PlayerProfile);
			MapNetworkCommand<CollectionMapEntrySeenServerSignal, CollectionMapEntrySeenServerCommand>(Commands.UpdateEntriesSeen);
			MapNetworkCommand<GetCollectorsIDInfoServerSignal, GetCollectorsIDInfoServerCommand>(Commands.CollectorsIdInfo);
			MapNetworkCommand<PlayerLevelUpServerSignal, PlayerLevelUpServerCommand>(Commands.PlayerLevelUp);
			MapNetworkCommand<GetVisitorCollectionMapServerSignal, GetVisitorCollectionMapServerCommand>(Commands.CollectionMapVisitor);
			MapNetworkCommand<GooglePlayAuthServerSignal, GooglePlayAuthServerCommand>(Commands.AndroidLogin);
			MapNetworkCommand<OverrideOldAccountServerSignal, OverrideOldAccountServerCommand>(Commands.OverrideOldAccount);
			MapNetworkCommand<GetPropertiesServerSignal, GetPropertiesServerCommand>(Commands.GetProperties);
			MapNetworkCommand<SavePropertiesServerSignal, SavePropertiesServerCommand>(Commands.SetProperties);
			MapNetworkCommand<SetAccountCredentialsServerSignal, SetAccountCredentialsServerCommand>(Commands.SetAccountCredentials);

			//Alliance
			MapNetworkCommand<AllianceApplicationResolutionServerSignal, AllianceApplicationResolutionServerCommand>(Commands.AllianceApplicationResolution);
			MapNetworkCommand<ChangeAllianceMemberRoleServerSignal, ChangeAllianceMemberRoleServerCommand>(Commands.ChangeAllianceMemberRole);
			MapNetworkCommand<CreateAllianceServerSignal, CreateAllianceServerCommand>(Commands.CreateAlliance);
			MapNetworkCommand<GetAllianceInfoServerSignal, GetAllianceInfoServerCommand>(Commands.GetAllianceInfo);
			MapNetworkCommand<GetMyAllianceInfoServerSignal, GetMyAllianceInfoServerCommand>(Commands.GetMyAllianceInfo);
			MapNetworkCommand<GetPendingAllianceApplicationsServerSignal, GetPendingAllianceApplicationsServerCommand>(Commands.GetPendingAllianceApplications);
			MapNetworkCommand<GetRecommendedAlliancesServerSignal, GetRecommendedAlliancesServerCommand>(Commands.GetRecommandedAlliances);
			MapNetworkCommand<JoinAllianceServerSignal, JoinAllianceServerCommand>(Commands.JoinAlliance);
			MapNetworkCommand<KickAllianceMemberServerSignal, KickAllianceMemberServerCommand>(Commands.KickAllianceMember);
			MapNetworkCommand<LeaveAllianceServerSignal, LeaveAllianceServerCommand>(Commands.LeaveAlliance);
			MapNetworkCommand<ResolveAllianceApplicationServerSignal, ResolveAllianceApplicationServerCommand>(Commands.ResolveAllianceApplication);
			MapNetworkCommand<SearchForAllianceServerSignal, SearchForAllianceServerCommand>(Commands.SearchForAlliance);
			MapNetworkCommand<UpdateAllianceSettingsServerSignal, UpdateAllianceSettingsServerCommand>(Commands.UpdateAllianceSettings);
			MapNetworkCommand<GetAllianceMemberServerSignal, GetAllianceMemberServerCommand>(Commands.GetAllianceMembers);
			MapNetworkCommand<MemberJoinedAllianceServerSignal, MemberJoinedAllianceServerCommand>(Commands.AllianceMemberJoined);
			MapNetworkCommand<MemberLeftAllianceServerSignal, MemberLeftAllianceServerCommand>(Commands.AllianceMemberLeft);
			MapNetworkCommand<SendAndReceiveChatMessageServerSignal, SendAndReceiveChatMessageServerCommand>(Commands.AllianceChatMessage);
			MapNetworkCommand<GetAllianceLeaderboardServerSignal, GetAllianceLeaderboardServerCommand>(Commands.AllianceRankingPage);
			MapNetworkCommand<GetAlliancePreviousSeasonLeaderboardServerSignal, GetAlliancePreviousSeasonLeaderboardServerCommand>(Commands.AllianceRankingPrevSeasonPage);
			MapNetworkCommand<AllianceMemberOnlineServerSignal, AllianceMemberOnlineServerCommand>(Commands.AllianceMemberOnline);
			MapNetworkCommand<AllianceSeasonEventServerSignal, AllianceSeasonEventServerCommand>(Commands.AllianceSeasonEvent);
			// The two season reward ids here, AllianceSeasonClaimRewards and
			// AllianceSeasonRewardsAvailable, are mapped only in this method.
			MapNetworkCommand<ClaimAllianceSeasonRewardsServerSignal, ClaimAllianceSeasonRewardsServerCommand>(Commands.AllianceSeasonClaimRewards);
			MapNetworkCommand<GetAvailableSeasonRewardsServerSignal, GetAvailableSeasonRewardsServerCommand>(Commands.AllianceSeasonRewardsAvailable);

			MapNetworkCommand<GetLeaderboardServerSignal, GetLeaderboardServerCommand>(Commands.LeaderBoardPage);
			MapNetworkCommand<GetGuestHeroesSignal, GetGuestHeroesCommand>(Commands.GetPlayersFormation);
			MapNetworkCommand<StartAdventureModeCombatServerSignal, StartAdventureModeCombatServerCommand>(Commands.StartAdventureModeCombat);
			MapNetworkCommand<EndPvECombatServerSignal, EndPvECombatServerCommand>(Commands.EndCombat);
			MapNetworkCommand<GetPvPOpponentsServerSignal, GetPvPOpponentsServerCommand>(Commands.GetPvpOpponents);
			MapNetworkCommand<RefreshPvPOpponentsServerSignal, RefreshPvPOpponentsServerCommand>(Commands.RefreshPvpOpponents);
			MapNetworkCommand<StartPvPCombatServerSignal, StartPvPCombatServerCommand>(Commands.StartPvpCombat);
			MapNetworkCommand<EndPvPCombatServerSignal, EndPvPCombatServerCommand>(Commands.EndPvpCombat);
			MapNetworkCommand<DoHeroFusionServerSignal, DoHeroFusionServerCommand>(Commands.HeroFusion);
			MapNetworkCommand<DoChaosMergeServerSignal, DoChaosMergeServerCommand>(Commands.HeroCombination);
			MapNetworkCommand<DoEvolutionServerSignal, DoEvolutionServerCommand>(Commands.HeroEvolution);
			MapNetworkCommand<HeroEquipItemsSignal, HeroEquipItemServerCommand>(Commands.HeroEquipItems);
			MapNetworkCommand<HeroUnequipItemServerSignal, HeroUnequipItemServerCommand>(Commands.HeroUnequipItem);
			MapNetworkCommand<SellEquipmentServerSignal, SellEquipmentServerCommand>(Commands.SellEquipmentItem);
			MapNetworkCommand<UpgradeEquipmentServerSignal, UpgradeEquipmentServerCommand>(Commands.LevelUpEquipmentItem);
			MapNetworkCommand<RankUpEquipmentServerSignal, RankUpEquipmentServerCommand>(Commands.RankUpEquipmentItem);
			MapNetworkCommand<IdentifyEquipmentServerSignal, IdentifyEquipmentServerCommand>(Commands.IdentifyEquipmentItem);
			MapNetworkCommand<HeroSellServerSignal, HeroSellServerCommand>(Commands.SellHero);
			MapNetworkCommand<GetShopItemsServerSignal, GetShopItemsServerCommand>(Commands.ShopItems);
			// Buying a shop item runs through BuyCharGatchaSignal and BuyShopItemServerCommand
			// under the ShopBuyItem id.
			MapNetworkCommand<BuyCharGatchaSignal, BuyShopItemServerCommand>(Commands.ShopBuyItem);
			MapNetworkCommand<PaymentCompleteSignal, PaymentCompleteCommand>(Commands.Payment);
			MapNetworkCommand<SpecialOfferReceivedServerSignal, SpecialOfferReceivedServerCommand>(Commands.GameCoreSpecialOffer);
			MapNetworkCommand<PrimeDayServerSignal, PrimeDayServerCommand>(Commands.PrimeDay);
			MapNetworkCommand<UpdateFormationServerSignal, UpdateFormationServerCommand>(Commands.SetHeroFormation);
			MapNetworkCommand<RedeemGachaTicketServerSignal, RedeemGachaTicketServerCommand>(Commands.RedeemGachaTickets);
			MapNetworkCommand<CheatServerSignal, CheatServerCommand>(Commands.Cheat);
		}

		/// <summary>
		/// Copies instances from the injector into the static Things registry, so code that reads
		/// Things instead of being injected gets the same objects. Each GetInstance resolves a
		/// binding made earlier and creates the singleton if it has not been used yet. This method
		/// binds nothing in the injector itself, so every type it requests must already be bound
		/// when it runs.
		/// </summary>
		private void TransferBindings()
		{
			// Hands over the injector object itself rather than an instance it created.
			Things.Bind<IInjector>(injectionBinder.injector);
			Things.Bind<AccountDataModel>(injectionBinder.GetInstance<AccountDataModel>());
			Things.Bind<TimeCallbacks>(injectionBinder.GetInstance<TimeCallbacks>());
			Things.Bind<AdventureModeModel>(injectionBinder.GetInstance<AdventureModeModel>());
			Things.Bind<CombatModel>(injectionBinder.GetInstance<CombatModel>());
			// UIManager and LoadingTransitionAnimationController were bound by value, so Things
			// receives the scene objects found during binding, including a null if the lookup
			// found nothing.
			Things.Bind<UIManager>(injectionBinder.GetInstance<UIManager>());
			Things.Bind<AssetBundleModel>(injectionBinder.GetInstance<AssetBundleModel>());
			Things.Bind<IconFactory>(injectionBinder.GetInstance<IconFactory>());
			Things.Bind<CashModel>(injectionBinder.GetInstance<CashModel>());
			Things.Bind<EnergyModel>(injectionBinder.GetInstance<EnergyModel>());
			Things.Bind<AccountCallbacks>(injectionBinder.GetInstance<AccountCallbacks>());
			Things.Bind<IPoolModel>(injectionBinder.GetInstance<IPoolModel>());
			Things.Bind<VersionsModel>(injectionBinder.GetInstance<VersionsModel>());
			Things.Bind<FileDataModel>(injectionBinder.GetInstance<FileDataModel>());
			Things.Bind<ConnectionModel>(injectionBinder.GetInstance<ConnectionModel>());
			Things.Bind<CharacterIconFactory>(injectionBinder.GetInstance<CharacterIconFactory>());
			Things.Bind<ChallengesCallbacks>(injectionBinder.GetInstance<ChallengesCallbacks>());
			Things.Bind<LoadingTransitionAnimationController>(injectionBinder.GetInstance<LoadingTransitionAnimationController>());
			Things.Bind<SkillDatabase>(injectionBinder.GetInstance<SkillDatabase>());
			Things.Bind<EquipmentBalancingModel>(injectionBinder.GetInstance<EquipmentBalancingModel>());
			Things.Bind<LootGatchaBalancingModel>(injectionBinder.GetInstance<LootGatchaBalancingModel>());
			Things.Bind<FusionsBalancingModel>(injectionBinder.GetInstance<FusionsBalancingModel>());
			Things.Bind<EquipmentInventoryModel>(injectionBinder.GetInstance<EquipmentInventoryModel>());
			// Payments, tracking and notifications get fake implementations created here. They are
			// placed only in Things and are never bound in this injector.
			Things.Bind<IPaymentService>(new FakePayments());
			Things.Bind<ITrackingService>(new FakeTracking());
			Things.Bind<INotificationService>(new FakeNotifications());
		}

		/// <summary>
		/// Runs the base configuration first and only then TransferBindings. TransferBindings only
		/// resolves types, so each type it asks for must be bound by the time it runs; calling it
		/// first would try to resolve types that are not yet bound.
		/// </summary>
		public override void Execute()
		{
			base.Execute();

			TransferBindings();
		}
	}
}
