/*
 * Keeps a modifier on an actor for a number of turns taken from the skill's balancing data. Apply
 * resets the turn counter and reads turnCount from the SkillDescription in the shared data. Each
 * consumed charge advances the counter and notifies listeners. When the count is reached,
 * onLastChargeConsumed runs with this modifier's data, and then the modifier cancels and removes
 * itself from its actor. While active, the duration can be extended, shortened or restarted.
 */
using System;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using QuabeTo.CommandSystem.Serializing;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Node("Timed Modifier", "A modifier for certain amount of turns.", 0xBB0000)] // 12255232
    public class TimedModifier : BaseModifier
    {
        public int turnCount { get; set; }
        public string balancingKey;
        public bool canBeDispelled = true;
        public Action<TimedModifier> onRemainingDurationChanged;

        protected int turnsActive;

        [NodeConnection]
        public IGameCommand onLastChargeConsumed;

        public override void Apply(ActorController pTarget)
        {
            base.Apply(pTarget);
            turnsActive = 0;

            var skillDescription = data.Get<SkillDescription>();
            // The float is truncated: a balancing value of 2.7 gives 2 turns, and a missing entry
            // gives 1.
            turnCount = (int) skillDescription.GetBalancingValue(balancingKey);
        }

        public virtual void Dispel()
        {
            Cancel();
        }

        public override void Cancel()
        {
            base.Cancel();
            // The listener is dropped before removal, so ending the modifier raises no final
            // duration change.
            onRemainingDurationChanged = null;
            if (actorController != null)
            {
                actorController.Remove(this);
            }
        }

        protected override void ConsumeCharge()
        {
            base.ConsumeCharge();

            turnsActive++;
            OnCountChanged.Dispatch(this);
            if (onRemainingDurationChanged != null)
            {
                onRemainingDurationChanged(this);
            }

            // Example: with turnCount 3, the third consumed charge makes turnsActive 3 and ends
            // the modifier.
            if (turnsActive >= turnCount)
            {
                if (onLastChargeConsumed != null)
                {
                    onLastChargeConsumed.data = data;
                    onLastChargeConsumed.Execute();
                }

                Cancel();
            }
        }

        public int remainingDuration
        {
            get { return turnCount - turnsActive; }
        }

        public virtual void ModifyTurnCount(int delta)
        {
            turnCount += delta;

            // Shrinking the count to or below the turns already used ends the modifier at once.
            // With turnsActive 2, turnCount 3 and delta -1, the check 2 >= 2 cancels it.
            if (turnsActive >= turnCount)
            {
                Cancel();
            }
            else if (onRemainingDurationChanged != null)
            {
                onRemainingDurationChanged(this);
            }
        }

        public virtual void RefreshDuration()
        {
            turnsActive = 0;
            OnCountChanged.Dispatch(this);
            if (onRemainingDurationChanged != null)
            {
                onRemainingDurationChanged(this);
            }
        }

        public override bool CanApply(ActorController actor)
        {
            var canApply = base.CanApply(actor);
            // A modifier that has a last-charge command can be applied even when the base check
            // refuses.
            if (canApply == true || onLastChargeConsumed != null)
            {
                return true;
            }
            return false;
        }

        public override IGameCommand Clone()
        {
            // turnsActive and onRemainingDurationChanged are not copied. Command references such
            // as onLastChargeConsumed are shared with the original.
            var clone = new TimedModifier
            {
                ID = ID,
                type = type,
                turnCount = turnCount,
                balancingKey = balancingKey,
                actorController = actorController,
                icon = icon,
                consumeOnEvent = consumeOnEvent,
                onChargeConsumed = onChargeConsumed,
                onLastChargeConsumed = onLastChargeConsumed,
                onRemoved = onRemoved,
                canBeDispelled = canBeDispelled,
                showIcon = showIcon
            };

            return clone;
        }
    }
}
