/*
 * Runs as a Behavior Designer action that ends a combat with the server. On start it runs the
 * challenges' combat-ended callback and stores the star count from ChallengesController on
 * CombatModel. It then listens for the server answer and dispatches EndCombatPreServerSignal. An
 * OK answer ends the task with Success. An error shows a popup whose Retry sends the signal again
 * and whose Cancel ends the task with Failure. The listener is held from OnStart until OnEnd.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription( "Calls server for combat end sync" )]
	[TaskCategory( "Infernals/Combat/Server" )]
	public class EndOfCombatServerCall : BaseCombatAction
	{
		#region Strange injected models, signals, services, commands :D

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public EndCombatPreServerSignal EndCombatPreServerSignal { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }	
		
		[Inject]
		public RockyCore.UserInterface.Components.UIManager UIManager { get; set; }
		
		[Inject]
		public ChallengesCallbacks ChallengesCallbacks { get; set; }

		#endregion

		public override void OnStart()
		{
			base.OnStart();
			// Stays Running across frames until OnServerAnswer or Cancel sets a final status.
			currentStatus = TaskStatus.Running;

			// The stage's challenges judge the ended battle before its stars are counted.
			if( ChallengesCallbacks.CombatEndedCallback != null )
				ChallengesCallbacks.CombatEndedCallback( CombatModel );

			//Update star rating for UI
			int stars = Things.Get<ChallengesController>().GetStars();
			// Set before the dispatch below, since the PvE victory request built in
			// EndCombatPreServerCommand reads CombatModel.StarRating.
			CombatModel.SetStarRating( stars );
			
			// Added before dispatching so that an answer raised during the dispatch still reaches
			// this task.
			CombatCallbacks.EndCombatServerAnswerCallback.AddListener( OnServerAnswer );
			DoServerCall();
		}

		private void OnServerAnswer( bool pIsVictory, ErrorCodes errorCodes )
		{
			if(errorCodes == ErrorCodes.OK)
				 currentStatus = TaskStatus.Success;

			else
			{
				SimpleLogger.LoggerUtil.LogError( SimpleLogger.LoggerTags.HEROES, "Oops, error on combat end server call! :: " + errorCodes );
				// The task stays Running while the popup shows, so only Retry or Cancel moves it
				// on.
				UIManager.Show( UiElementNames.ERROR_POPUP, new ErrorPopupVO( errorCodes, Retry, Cancel ) );
			}
		}

		void Retry()
		{
			DoServerCall();
		}

		void Cancel()
		{
			currentStatus = TaskStatus.Failure;
		}

		private void DoServerCall()
		{
			EndCombatPreServerSignal.Dispatch();
		}

		public override void OnEnd()
		{
			base.OnEnd();
			// Undoes the AddListener from OnStart, so each run holds one listener and a finished
			// task no longer receives answers.
			CombatCallbacks.EndCombatServerAnswerCallback.RemoveListener( OnServerAnswer );
		}
	}
}
