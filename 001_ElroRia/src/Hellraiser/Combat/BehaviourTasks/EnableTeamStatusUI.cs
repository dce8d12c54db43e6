/*
 * Turns on the stat-modifier display on every actor of one side and succeeds in the same start.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Enables health bars and status icons on team")]
	public class EnableTeamStatusUI : BaseCombatAction
	{
		public EActorType actorType;

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			// Hero selects the hero wave; any other actor type selects the current wave.
			if (actorType == EActorType.Hero)
			{
				EnableUIForWave(CombatModel.Heroes);
			}
			else
			{
				EnableUIForWave(CombatModel.CurrentWave);
			}
		}

		private void EnableUIForWave(CombatWave pWave)
		{
			foreach (ActorController actor in pWave.GetAllActors())
			{
				actor.StatsModifierController.EnableDisplay();
			}

			// Set after the loop, so an empty wave still succeeds.
			currentStatus = TaskStatus.Success;
		}
	}
}
