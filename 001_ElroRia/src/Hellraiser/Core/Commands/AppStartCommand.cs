/*
 * Decides which scene the game enters once the server connection completes. Execute retains the
 * command, subscribes to the connection-complete callback and clears quest guides. The callback
 * unsubscribes itself, closes the busy blocker and reads preferences. A player whose Normal stage
 * (0, 2) is defeated, or who has the combat tutorial or titans flag set, goes Home. Any other
 * player gets the intro cinematic, with funnel and play-time tracking queued for the combat scene.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Quests.Helpers;
using ElroRia.RockyCore.MessageHandling.Signals;
using Sources.ElroRia.Hellraiser.BattleOfTitans.Commands;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.Enums;

namespace ElroRia.Hellraiser.Core.Commands
{
	class AppStartCommand : Command
	{
		private IAccountPreferenceModel preferenceModel;


		[Inject]
		public GoToHomeSignal GoToHomeSignal { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public AdventureModeModel AdventureModeModel { get; set; }

		[Inject]
		public LevelTransitionModel TransitionModel { get; set; }

		[Inject]
		public ServerConnectionCallbacks ServerConnectionCallbacks { get; set; }

		[Inject]
		public StartIntroCinematicSignal StartIntroCinematicSignal { get; set; }


		public override void Execute()
		{
			// Retain keeps the command alive after Execute returns, so the asynchronous connection
			// callback can still run; the Release at the end of AfterAllDataIsHere ends it.
			Retain();
			preferenceModel = Things.Get<IAccountPreferenceModel>();
			ServerConnectionCallbacks.OnConnectionComplete += OnConnectionComplete;
			QuestGuideHelper.ClearAll();
		}

		private void OnConnectionComplete()
		{
			// Unsubscribing first means the handler runs only once, even if the callback is raised
			// again later.
			ServerConnectionCallbacks.OnConnectionComplete -= OnConnectionComplete;

			// close busy blocker
			UiManager.Close(UiElementNames.BUSY_BLOCKER);

			AfterAllDataIsHere();
		}

		private void AfterAllDataIsHere()
		{
			// If this stage is defeated, the combat tutorial is marked done, so a player with
			// progress but no saved flag skips the intro.
			StageAddress adventureModeStageAddress = new StageAddress(EAdventureMapDifficulty.Normal, 0, 2);

			if (AdventureModeModel.IsStageDefeated(adventureModeStageAddress))
			{
				// if the stage was defeated, then set the tutorial to 'done'
				preferenceModel.SetBool(EPreferenceKey.IsCombatTutorialDone, true);
			}

			// if the tutorial is done or it's battle of titans, then go to Home
			if (preferenceModel.GetBool(EPreferenceKey.IsCombatTutorialDone, false) ||
				preferenceModel.GetBool(EPreferenceKey.IsBattleOfTitansDone, false))
			{
				// Any player reaching this branch leaves IsBattleOfTitansDone set to true, so
				// later starts also take the Home path.
				if (!preferenceModel.GetBool(EPreferenceKey.IsBattleOfTitansDone, false))
					preferenceModel.SetBool(EPreferenceKey.IsBattleOfTitansDone, true);

				GoToHomeScene();
			}
			else
			{
				StartIntroCinematic();
			}

			// Release runs after either signal has been dispatched, balancing the Retain in
			// Execute.
			Release();
		}

		private void StartIntroCinematic()
		{
			// The tutorial state is set before the intro funnel start event is tracked.
			Things.Get<TrackingModel>().IsInTutorial = true;
			Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.INTRO_CINEMATIC_START);
			// Three ops are queued against NewCombatController for after that transition: a
			// preload-end funnel step, the playable and tutorial-start steps, and play-time
			// tracking.
			TransitionModel.AddPostTransitionOp(typeof(NewCombatController), 
				new Tracking.Commands.TrackClientFunnelOp(false, EClientFunnelStep.INTRO_BATTLE_PRELOAD_END));
			TransitionModel.AddPostTransitionOp(typeof(NewCombatController), 
				new Tracking.Commands.TrackClientFunnelOp(true, 
					EClientFunnelStep.GAME_PLAYABLE, EClientFunnelStep.TUTORIAL_START));
			TransitionModel.AddPostTransitionOp(typeof(NewCombatController), new Tracking.Commands.TrackPlayTimeOp());

			StartIntroCinematicSignal.Dispatch();
		}

		private void GoToHomeScene()
		{
			// Home gets only the playable funnel step and play-time op, with no tutorial steps.
			TransitionModel.AddPostTransitionOp(typeof(HomeController), 
				new Tracking.Commands.TrackClientFunnelOp(false, EClientFunnelStep.GAME_PLAYABLE));
			TransitionModel.AddPostTransitionOp(typeof(HomeController), new Tracking.Commands.TrackPlayTimeOp());

			// Open UI is cleaned up before GoToHomeSignal is dispatched.
			UiManager.CleanUp();
			GoToHomeSignal.Dispatch(false);
		}
	}
}
