using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Helpers.Models;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Components
{
	/// <summary>
	/// Base class for initializing effects and controlling their playback
	/// based on multiple types of delegates. Effects can have UnityEvents attached
	/// via the editor.
	/// </summary>
	public class BaseEffectController : MonoBehaviour {
		/// <summary>
		/// Awake builds the wait only for a value above zero, so 0 also disables the automatic
		/// stop. The value is read once in Awake, so later changes have no effect.
		/// </summary>
		[Tooltip("Invokes StopEffect this many seconds after starting the effect. < 0 means infinite or manual")]
		[SerializeField]
		[FormerlySerializedAs("stopAfterDuration")]
		private float stopAfterStartDelay = 5;

		private WaitForSeconds waitForStop;
		private IEnumerator waitForStopCoroutine;

		/// <summary>
		/// Unlike the stop delay, 0 here returns to the pool immediately on stop. Only a negative
		/// value leaves the return to manual calls.
		/// </summary>
		[Tooltip("Invokes ReturnToPool this many seconds after stopping the effect. < 0 means infinite or manual")]
		[SerializeField]
		private float poolAfterStopDelay;

		private WaitForSeconds waitForPool;
		private IEnumerator waitForPoolCoroutine;

		private Actor targetActor;
		public Actor TargetActor { get { return targetActor; } }

		[Tooltip("This event is invoked whenever StartEffect is invoked, typically right after it is created.")]
		public UnityEvent StartEffectEvent = new UnityEvent();
		[Tooltip("This event is invoked whenever StopEffect is invoked.")]
		public UnityEvent StopEffectEvent = new UnityEvent();
		private bool wasStopped = false;

		public System.Action PreStartEffectEvent;
		public Signal<BaseEffectController> ReturnToPoolSignal = new Signal<BaseEffectController>();

		protected virtual void Awake()
		{
			if (stopAfterStartDelay > 0)
			{
				waitForStop = new WaitForSeconds(stopAfterStartDelay);
			}
			if (poolAfterStopDelay > 0)
			{
				waitForPool = new WaitForSeconds(poolAfterStopDelay);
			}
		}

		protected virtual void OnDestroy()
		{
			if (waitForStopCoroutine != null)
			{
				CoroutineHelper.StopCoroutine(waitForStopCoroutine, ECoroutineGroup.COMBAT);
				waitForStopCoroutine = null;
			}
			if (waitForPoolCoroutine != null)
			{
				CoroutineHelper.StopCoroutine(waitForPoolCoroutine, ECoroutineGroup.COMBAT);
				waitForPoolCoroutine = null;
			}
			targetActor = null;
		}

		public virtual void Init(Vector3 position, Quaternion? rotation = null, Vector3? localScale = null, Transform attachToTransform = null, Actor targetActor = null, bool flipYAxis = false)
		{
			if (rotation==null)
			{
				rotation = Quaternion.identity;
			}

			if (localScale == null)
			{
				localScale = Vector3.one;
			}

			transform.position = position;
			// The 180 degree Y turn is multiplied on the left, so it is applied about world up
			// after the given rotation.
			transform.rotation =  flipYAxis == true ? Quaternion.Euler(0f, 180, 0f) * rotation.Value : rotation.Value;
			transform.localScale = localScale.Value;

			// SetParent keeps the world pose, so the position and rotation set above survive
			// parenting.
			if (attachToTransform)
			{
				transform.SetParent(attachToTransform);
			}

			this.targetActor = targetActor;
		}

		/// <summary>
		/// Invocation of StartEffectEvent is delegated to sub-classes for customization.
		/// </summary>
		public virtual void StartEffect()
		{
			// Runs before StartEffectEvent so listeners can read TargetActor, which Init set.
			if(PreStartEffectEvent != null)
			{
				PreStartEffectEvent();
			}

			StartEffectEvent.Invoke();

			if (waitForStop != null)
			{
				// Kept so StopEffect or OnDestroy can cancel the pending stop.
				waitForStopCoroutine = DelayedStopEffect();
				CoroutineHelper.StartCoroutine(waitForStopCoroutine, ECoroutineGroup.COMBAT);
			}
		}

		public virtual void SetEnabled(bool enabled, bool deactivateGameobject)
		{
			if (enabled)
			{
				//particle systems behave better if they are always active. a particle system is deactivated: its remaining particles are destroyed
				if (!gameObject.activeInHierarchy)
				{
					gameObject.SetActive(true);
				}
			}
			else if (deactivateGameobject) //deactivate game object
			{
				//particle systems behave better if they are always active. a particle system is deactivated: its remaining particles are destroyed
				gameObject.SetActive(false);
			}
		}

		private IEnumerator DelayedStopEffect()
		{
			yield return waitForStop;
			// Cleared before StopEffect so StopEffect_Internal does not try to stop the coroutine
			// that is running it.
			waitForStopCoroutine = null;
			StopEffect();
		}

		private IEnumerator DelayedReturnToPool()
		{
			yield return waitForPool;
			// Cleared before ReturnToPool so it does not stop the coroutine that is running it.
			waitForPoolCoroutine = null;
			ReturnToPool();
		}

		public virtual void StopEffect()
		{
			// Repeated stops do nothing until ReturnToPool resets wasStopped.
			if (wasStopped)
			{
				return;
			}

			StopEffect_Internal();
		}

		protected virtual void StopEffect_Internal()
		{
			if(waitForStopCoroutine != null)
			{
				//stop waiting if we're going to stop already
				CoroutineHelper.StopCoroutine(waitForStopCoroutine, ECoroutineGroup.COMBAT);
				waitForStopCoroutine = null;
			}

			// Set before StopEffectEvent fires, so a listener that calls StopEffect again returns
			// early.
			wasStopped = true;
			StopEffectEvent.Invoke();

			if (poolAfterStopDelay < 0)
			{
				//return has to be called manually
			}
			else
			{
				if (waitForPool != null)
				{
					waitForPoolCoroutine = DelayedReturnToPool();
					CoroutineHelper.StartCoroutine(waitForPoolCoroutine, ECoroutineGroup.COMBAT);
				}
				else
				{
					ReturnToPool();
				}
			}
		}

		//!!! this method gets invoked when you stop an effect (in some cases gets invoked before the animation ends)
		public void ReturnToPool()
		{
			if(waitForStopCoroutine != null)
			{
				CoroutineHelper.StopCoroutine(waitForStopCoroutine, ECoroutineGroup.COMBAT);
				waitForStopCoroutine = null;
			}

			//cancel any future pool requests if this is invoked manually
			if(waitForPoolCoroutine != null)
			{
				CoroutineHelper.StopCoroutine(waitForPoolCoroutine, ECoroutineGroup.COMBAT);
				waitForPoolCoroutine = null;
			}

			// Listeners run while TargetActor and the parent are still set. Both are cleared only
			// after dispatch.
			ReturnToPoolSignal.Dispatch(this);

			// Reset so a reused pooled instance can be stopped again.
			wasStopped = false;
			targetActor = null;

            // Deactivated and unparented first, so the pooled object neither follows nor is
            // destroyed with its previous parent.
            gameObject.SetActive(false);
            gameObject.transform.parent = null;

            // The pool key is the GameObject name, so renaming an instance changes the entry it is
            // returned under.
            Things.Get<IPoolModel>().Return(gameObject.name, gameObject);
		}
	}
}
