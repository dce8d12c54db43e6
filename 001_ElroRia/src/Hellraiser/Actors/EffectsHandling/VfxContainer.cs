/*
 * Pairs one piece of effect data with a live pooled effect controller and reports when that
 * controller goes back to its pool. Setting Effect moves the ReturnToPoolSignal subscription from
 * the old controller to the new one. When the tracked controller is pooled, the container
 * unsubscribes, dispatches EffectFinishedEvent with itself, then clears its reference. Both
 * subclasses keep their own static stack of reusable containers, and Create and Return each run
 * Reset. The status variant also carries a stat type and a list of skill modifiers.
 */
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Actors.EffectsHandling
{
    internal abstract class VfxContainer
    {
        public EffectVO EffectVO;

        public Signal<VfxContainer> EffectFinishedEvent = new Signal<VfxContainer>();

        /// <summary>
        /// Assign through the Effect property so the pool-return subscription follows the value;
        /// only onEffectPooled writes the field directly.
        /// </summary>
        private BaseEffectController effect;
        public BaseEffectController Effect
        {
            get { return effect; }
            set
            {
                // Unity's implicit bool treats a destroyed controller as false, so no
                // RemoveListener call is made on it.
                if(effect)
                {
                    effect.ReturnToPoolSignal.RemoveListener(onEffectPooled);
                }

                effect = value;

                if(effect)
                {
                    effect.ReturnToPoolSignal.AddListener(onEffectPooled);
                }
            }
        }


        private void onEffectPooled(BaseEffectController component)
        {
            // A callback from a controller other than the one currently held only unsubscribes
            // that controller. The container is left untouched and nothing is dispatched.
            if(effect != component)
            {
                LoggerUtil.LogError(LoggerTags.CombatActors, "Danger! Cached component does not match callback component! Unsubscribing from the event, but ignoring the rest.");
                component.ReturnToPoolSignal.RemoveListener(onEffectPooled);
                return;
            }

            effect.ReturnToPoolSignal.RemoveListener(onEffectPooled);

            // The event is dispatched before the reference is cleared, so listeners can still read
            // Effect while handling it.
            EffectFinishedEvent.Dispatch(this);

            // Written to the field and not the property, because the listener was already removed
            // two lines up.
            effect = null;
        }

        public virtual void ForceFinishEffect()
        {
            // Does nothing when no live controller is held.
            if (Effect)
                Effect.StopEffect();
        }

        public virtual void SetEffectEnabled(bool enabled, bool deactivateGameObject = false)
        {
            if (Effect)
                Effect.SetEnabled(enabled, deactivateGameObject);
        }
    }

    internal class NormalVfxContainer : VfxContainer
    {
        #region simplepool

        /// <summary>
        /// One stack per subclass, shared by every instance. Returned containers are handed out
        /// again last-in, first-out.
        /// </summary>
        private static Stack<NormalVfxContainer> pool = new Stack<NormalVfxContainer>();

        /// <summary>
        /// Clearing Effect through the property also unsubscribes from the current controller.
        /// Listeners on EffectFinishedEvent are not removed here.
        /// </summary>
        private void Reset()
        {
            EffectVO = null;
            Effect = null;
        }

        public void ReturnToPool()
        {
            Return(this);
        }

        public static NormalVfxContainer Create()
        {
            NormalVfxContainer vfxContainer = null;

            if (pool.Count > 0)
            {
                vfxContainer = pool.Pop();
            }
            else
            {
                vfxContainer = new NormalVfxContainer();
            }

            // Reset runs on both branches, so Create always hands out an emptied container.
            vfxContainer.Reset();

            return vfxContainer;
        }
        /// <summary>
        /// There is no duplicate check, so each container must be returned only once; a second push
        /// would hand the same object out twice.
        /// </summary>
        public static void Return(NormalVfxContainer normalEffectContainer)
        {
            normalEffectContainer.Reset();

            pool.Push(normalEffectContainer);
        }

        #endregion
    }

    internal class StatusVfxContainer : VfxContainer
    {
        #region simplepool

        private static Stack<StatusVfxContainer> pool = new Stack<StatusVfxContainer>();

        public EStatType StatType;

        public readonly List<SkillSystem.SkillModifier> SkillModifiers = new List<SkillSystem.SkillModifier>();

        private void Reset()
        {
            // Invalid marks a container that has no stat type.
            StatType = EStatType.Invalid;
            // The readonly list is cleared, not replaced, so anyone holding a reference to it sees
            // it empty after Reset.
            SkillModifiers.Clear();
            EffectVO = null;
            Effect = null;
        }

        public void ReturnToPool()
        {
            Return(this);
        }

        public static StatusVfxContainer Create()
        {
            StatusVfxContainer vfxContainer = null;

            if (pool.Count > 0)
            {
                vfxContainer = pool.Pop();
            }
            else
            {
                vfxContainer = new StatusVfxContainer();
            }

            vfxContainer.Reset();

            return vfxContainer;
        }
        public static void Return(StatusVfxContainer statTypeEffect)
        {
            statTypeEffect.Reset();

            pool.Push(statTypeEffect);
        }

        #endregion
    }
}
