/*
 * Flies a pooled projectile from where it is to a target point, can fly it back again, and then
 * returns it to the pool. Shoot stores the flight settings and starts three separate DOTween
 * moves, one per axis, each eased by its own curve, so the shape of the path comes from the
 * curves. OnTweenComplete counts the axes that have finished. Once all three are done, it either
 * starts the return leg or dispatches the signals, runs the callbacks and pools the object.
 */
using System;
using UnityEngine;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Helpers.Models;
using strange.extensions.signal.impl;
using DG.Tweening;


namespace ElroRia.Hellraiser.Combat.Controllers
{
	public class BulletController:MonoBehaviour
	{
		/*=========================================================================*
		 * SIGNALS
		 *========================================================================*/
		public Signal<BulletController> OnTargetReachedSignal = new Signal<BulletController>();
		public Signal<BulletController> OnReturnedSignal = new Signal<BulletController>();


		/*=========================================================================*
		 * MEMBERS
		 *========================================================================*/

		//=========================================================
		// Serializable Members
		//=========================================================
		[SerializeField]
		private float speed = 2f;

		/// <summary>
		/// Each curve eases only its own axis over the shared duration; for example, a Y curve that
		/// rises above 1 and comes back gives a lobbed arc.
		/// </summary>
		public AnimationCurve Xcurve;
		public AnimationCurve Ycurve;
		public AnimationCurve Zcurve;

		/// <summary>
		/// When true, reaching the target starts a flight back to the launch position, and pooling
		/// waits until that flight ends.
		/// </summary>
		public bool DoReturn;
		[SerializeField]
		private bool changeOrientation = false;

		//=========================================================
		// Private Members
		//=========================================================
		private Action[] actionsCallback;
		private Vector3 targetrDestination;
		private IPoolModel pool;
		private string prefabName;
		/// <summary>
		/// Counts the per-axis tweens that have finished in the current leg; the leg ends when this
		/// reaches 3.
		/// </summary>
		private int tweensComplete;
		private bool movingbackards;
		private Vector3 initial;
		private float distance;
		private Tweener xTweener;
		private Tweener yTweener;
		private Tweener zTweener;


		/*=========================================================================*
		 * METHODS
		 *========================================================================*/
		//=========================================================
		// Public 
		//=========================================================
		public void Shoot(Vector3 target, Action[] callbacks, IPoolModel pool, string prefabName, int speed, bool changeOrientation)
		{
			this.actionsCallback = callbacks;
			this.targetrDestination = target;
			this.pool = pool;
			this.prefabName = prefabName;
			this.speed = speed;
			this.changeOrientation = changeOrientation;

			// Passing true also plays particle systems nested under this one.
			ParticleSystem ps = this.gameObject.GetComponentInChildren<ParticleSystem>();
			if (ps != null)
			{
				ps.Play(true);
			}
			Move();
		}

		private void Move()
		{
			// Both legs last distance / speed, so the return leg mirrors the outbound one; for
			// example, 6 units at speed 3 take 2 seconds.
			distance = Vector3.Distance(this.gameObject.transform.position, targetrDestination);
			if(changeOrientation)
			{
				// Faces the straight line to the target once, at launch; the facing is not updated
				// during flight.
				transform.forward = targetrDestination - transform.position;
			}
			tweensComplete = 0;
			movingbackards = false;

			xTweener = transform.DOMoveX(targetrDestination.x, distance / speed,false).SetEase(Xcurve).OnComplete(OnTweenComplete);
			yTweener = transform.DOMoveY(targetrDestination.y, distance / speed,false).SetEase(Ycurve).OnComplete(OnTweenComplete);
			zTweener = transform.DOMoveZ(targetrDestination.z, distance / speed,false).SetEase(Zcurve).OnComplete(OnTweenComplete);

			DOTweenHelper.Add(xTweener, ETweenGroup.Combat);
			DOTweenHelper.Add(yTweener, ETweenGroup.Combat);
			DOTweenHelper.Add(zTweener, ETweenGroup.Combat);

			initial = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		
		private void OnTweenComplete()
		{
			tweensComplete++;

			if (tweensComplete == 3)
			{
				DOTweenHelper.Remove(xTweener, ETweenGroup.Combat);
				DOTweenHelper.Remove(yTweener, ETweenGroup.Combat);
				DOTweenHelper.Remove(zTweener, ETweenGroup.Combat);

				// When the outbound leg ends with return enabled, the object stays out of the
				// pool, the return tweens start, and OnTargetReachedSignal fires while it flies
				// back.
				if (DoReturn && movingbackards == false)
				{
					movingbackards = true;
					tweensComplete = 0;

					xTweener = transform.DOMoveX(initial.x, distance / speed,false).SetEase(Xcurve).OnComplete(OnTweenComplete);
					yTweener = transform.DOMoveY(initial.y, distance / speed,false).SetEase(Ycurve).OnComplete(OnTweenComplete);
					zTweener = transform.DOMoveZ(initial.z, distance / speed,false).SetEase(Zcurve).OnComplete(OnTweenComplete);

					DOTweenHelper.Add(xTweener, ETweenGroup.Combat);
					DOTweenHelper.Add(yTweener, ETweenGroup.Combat);
					DOTweenHelper.Add(zTweener, ETweenGroup.Combat);
					

					if (this.OnTargetReachedSignal != null) 
						this.OnTargetReachedSignal.Dispatch(this);

				}

				else if (DoReturn && movingbackards == true)
				{
					// When the return leg ends, only OnReturnedSignal fires, because
					// target-reached was already sent at the end of the outbound leg.
					if (this.OnReturnedSignal != null) 
						this.OnReturnedSignal.Dispatch(this); 

					CompleteControl();
				}

				else 
				{ 
					// With no return, target-reached fires before the callbacks run and the object
					// is pooled.
					if (this.OnTargetReachedSignal != null) 
						this.OnTargetReachedSignal.Dispatch(this);
					CompleteControl(); 
				}
			}
		}

		private void CompleteControl()
		{
			// Callbacks run in array order and null entries are skipped; a null or empty array
			// goes straight to pooling.
			if(actionsCallback != null && actionsCallback.Length > 0)
			{
				for(int ii = 0; ii < actionsCallback.Length; ii++)
				{
					if(actionsCallback[ii] != null)
						actionsCallback[ii].Invoke();
				}
			}

			pool.Return(prefabName, this.gameObject);
		}

		public void Destroy()
		{
			// Once the signals are null, later tween completions skip dispatching but still run
			// the callbacks and pool the object.
			if(this.OnTargetReachedSignal != null) 
				this.OnTargetReachedSignal = null;
			
			if(this.OnReturnedSignal != null) 
				this.OnReturnedSignal = null;

			actionsCallback = null;
		}
	} //End class BulletController
} //End namespace ElroRia.Hellraiser.Combat.Controllers
