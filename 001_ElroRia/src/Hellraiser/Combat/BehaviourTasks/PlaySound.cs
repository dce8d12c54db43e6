/*
 * Plays the configured clip through the sound manager singleton and succeeds without waiting for
 * playback. The clip is wrapped in a new audio source value with only its clip set.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Sound.VOs;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskDescription("Play sound")]
	[TaskCategory("Infernals/Combat/Runtime")]
	public class PlaySound : BaseCombatAction
	{
		public AudioClip clip;

		public override void OnStart()
		{
			base.OnStart ();
			
			AudioSourceVO action = new AudioSourceVO();
			action.Clip = clip;
			SoundManager.Instance.PlaySound(action);

			currentStatus = TaskStatus.Success;
		}
	}
}
