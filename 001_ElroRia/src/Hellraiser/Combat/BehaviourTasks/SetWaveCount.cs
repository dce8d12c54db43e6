/*
 * Copies the model's wave count into the shared variable and sets the starting wave index on the
 * model. An index within range also goes into the shared CurrentWave. An index at or past the
 * count, say 5 with 3 waves, sets the model's index to 3 and leaves CurrentWave unchanged.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Setup")]
	[TaskDescription("Set wave count and starting wave index")]
	public class SetWaveCount : BaseCombatAction 
	{
		public SharedInt waveCount;
		public SharedInt CurrentWave;
		public int startingWaveIndex = 0;

		[Inject]
		public CombatModel CombatModel {get;set;}

		public override void OnStart()
		{
			base.OnStart ();
			waveCount.Value = CombatModel.waveCount;

			if(startingWaveIndex < waveCount.Value)
			{
				CurrentWave.Value = startingWaveIndex;
				CombatModel.SetWaveIndex(startingWaveIndex);
			}
			else
			{
				CombatModel.SetWaveIndex(waveCount.Value);
			}	
		
			currentStatus = TaskStatus.Success;
		}
	}
}
