/*
 * Starts a two-second tween of the camera tracking point to the current waypoint's x and registers
 * it in the combat tween group. It then dispatches the next-wave callback and succeeds without
 * waiting for the tween.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Callbacks;
using DG.Tweening;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/Runtime/Movement")]
	[TaskDescription("Move camera to waypoint")]
	public class MoveCameraToWaypoint : BaseCombatAction
	{
		public Ease movementEase = Ease.Linear;

		private Tweener moveCamaraTween;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		public override void OnStart()
		{
			base.OnStart ();
			float cameraPosition = CombatModel.CurrentWaypoint.x + 2.5f; // + 2.5 as camere is not starting in actual 0

			// For a waypoint at x 10, the tracking point moves to 12.5.
			moveCamaraTween = combatController.cameraTrackingPoint.DOMoveX( cameraPosition, 2f ).SetEase(movementEase).OnComplete(OnMovementComplete);
			DOTweenHelper.Add(moveCamaraTween, ETweenGroup.Combat);

			CombatCallbacks.StartNextWaveCallback.Dispatch();

			currentStatus = TaskStatus.Success;
		}

		/// <summary>
		/// Unregisters the finished tween so the combat group no longer holds it.
		/// </summary>
		private void OnMovementComplete()
		{
			DOTweenHelper.Remove(moveCamaraTween, ETweenGroup.Combat);
			moveCamaraTween = null;
		}
	}
}
