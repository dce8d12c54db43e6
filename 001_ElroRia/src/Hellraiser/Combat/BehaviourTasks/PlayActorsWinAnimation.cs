/*
 * Plays the win animation, with or without the win rotation, on every living hero and every living
 * actor of the current wave, then succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime")]
	[TaskDescription("Plays Win animation on all alive actors")]
	public class PlayActorsWinAnimation : BaseCombatAction
	{
		public bool useWinRotation = false;

		[Inject]
		public CombatModel CombatModel { get; set; }

		public override void OnStart()
		{
			base.OnStart ();

			// Each array is filtered by IsAlive here, so dead actors in it get no animation.
			var heroesAlive = CombatModel.Heroes.GetAllActors();
			for(int i = 0, count = heroesAlive.Length; i < count; i++)
			{
				if(heroesAlive[i].IsAlive)
				{
					heroesAlive[i].PlayWinAnimation(useWinRotation);
				}
			}

			var enemiesAlive = CombatModel.CurrentWave.GetAllActors();
			for (int i = 0, count = enemiesAlive.Length; i < count; i++)
			{
				if (enemiesAlive[i].IsAlive)
				{
					enemiesAlive[i].PlayWinAnimation(useWinRotation);
				}
			}

			currentStatus = TaskStatus.Success;
		}
	}
}
