/*
 * Turns off the stat-modifier display on every actor of one side and succeeds in the same start.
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
	[TaskDescription("Disables health bars and status icons on team")]
	public class DisableTeamStatusUI : BaseCombatAction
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
				DisableUIForWave(CombatModel.Heroes);
			}
			else
			{
				DisableUIForWave(CombatModel.CurrentWave);
			}
		}

		private void DisableUIForWave(CombatWave pWave)
		{
			foreach (ActorController actor in pWave.GetAllActors())
			{
				actor.StatsModifierController.DisableDisplay();
			}

			// Set after the loop, so an empty wave still succeeds.
			currentStatus = TaskStatus.Success;
		}
	}
}
