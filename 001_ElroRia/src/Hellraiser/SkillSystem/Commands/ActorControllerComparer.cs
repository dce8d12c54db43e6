/*
 * Health-based comparisons for sorting slots, plus a damage command that adds only cloning to its
 * base.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.Hellraiser.Combat.VOs;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;

namespace ElroRia.Hellraiser.SkillSystem.Commands
{
	public static class ActorControllerComparer
	{
		public static int CompareByHealth(SlotVO x, SlotVO y)
		{
			// The result is negative when x has less health, so sorting goes ascending. The int
			// cast truncates any fractional difference, so 10.7 against 10.2 compares as equal.
			return (int)(x.Actor.Health - y.Actor.Health);
		}
	}

	public class ActorHealthComparer : IComparer<SlotVO>
    {
		public ActorHealthComparer()
        {
        }

        public int Compare(SlotVO x, SlotVO y)
        {
			return (int)(x.Actor.Health - y.Actor.Health);
        }
    }

    [Node("Apply damage", "Apply damage to target")] 
	public class ApplyDamageCommand : ApplySkillDamageCommand
	{
        public ApplyDamageCommand()
        {
        }

        /// <summary>
        /// The clone carries the five configuration fields over into a new instance.
        /// </summary>
        public override IGameCommand Clone()
		{
			return new ApplyDamageCommand() {
				balancingKey = balancingKey,
                balancingLifeStealKey = balancingLifeStealKey,
				withPenetration = withPenetration,
				ignoreDefense = ignoreDefense,
				alwaysCritChance = alwaysCritChance,
			};
		}
	}
}
