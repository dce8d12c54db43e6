/*
 * Picks attack targets from lists of defender slots. The public filters (targetable, taunting,
 * weakest) each return a new list in input order. ChooseStandardAttackTarget selects a row with
 * GetRow, favouring the front row when both rows have active actors and falling back to the other
 * row when exclusions empty the first. It then walks that row from a random start with
 * FindFirstAliveAndNotSelected. Front and back membership always requires an active actor.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.SkillSystem.Commands;
using EvmeTro.RockyCore.Random;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.SkillSystem.Helpers
{
	public static class TargetDeterminationHelper
    {
        /// <summary>
        /// Returns the slots whose actor is targetable and not in exclusiveList, keeping input
        /// order; a null exclusiveList skips the exclusion check.
        /// </summary>
        public static List<SlotVO> GetTargetable(List<SlotVO> defenders, List<SlotVO> exclusiveList = null)
        {
            var list = new List<SlotVO>(defenders.Count);

            for (var i = 0; i < defenders.Count; i++)
            {
                var slot = defenders[i];

                if (slot.Actor.IsTargetable)
                {
                    if (exclusiveList != null && exclusiveList.Contains(slot))
                        continue;

                    list.Add(slot);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the slots whose actor is both active and taunting, keeping input order.
        /// </summary>
        public static List<SlotVO> GetTauntingDefenders(List<SlotVO> defenders)
        {
            var list = new List<SlotVO>(defenders.Count);

            for (var i = 0; i < defenders.Count; i++)
            {
                var slot = defenders[i];
                var defender = slot.Actor;

                if (defender.IsActive && defender.IsTaunting)
                    list.Add(slot);
            }

            return list;
        }

        /// <summary>
        /// Sorts the caller's list in place by health, then returns the slots tied at the lowest
        /// health that are not excluded. For healths 30, 30, 50 both 30s are returned. An empty
        /// list makes actors[0] throw.
        /// </summary>
        public static List<SlotVO> PickWeakest(List<SlotVO> actors, List<SlotVO> exclusiveList = null)
        {
            actors.Sort(ActorControllerComparer.CompareByHealth);

            var filteredActors = new List<SlotVO>(actors.Count);
            var weakestHealth = actors[0].Actor.Health;

            for (var i = 0; i < actors.Count; i++)
            {
                var slot = actors[i];

                if (exclusiveList != null && exclusiveList.Contains(slot))
                    continue;

                if (slot.Actor.Health <= weakestHealth)
                    filteredActors.Add(slot);
            }

            return filteredActors;
        }

        /// <summary>
        /// Returns the slot at a random index drawn with the list count as bound.
        /// </summary>
        public static SlotVO PickRandom(List<SlotVO> possibleTargets)
        {
			var random = NewSimpleRandom.NextInt(possibleTargets.Count);

            return possibleTargets[random];
        }

        /// <summary>
        /// Two random draws happen per call: one in GetRow to choose a row, one here for the start
        /// index. A row with no slots returns null from the walk.
        /// </summary>
        public static SlotVO ChooseStandardAttackTarget(List<SlotVO> enemies, EFormationType type, List<SlotVO> exclusiveList = null)
        {
            var row = GetRow(enemies, type, exclusiveList);
            var random = NewSimpleRandom.NextInt(0, row.Count);

            return FindFirstAliveAndNotSelected(row, random);
        }

        /// <summary>
        /// When both rows have an active actor, a roll under 80 out of 100 picks the front,
        /// otherwise the back. With only a front the front is used; otherwise the back. If
        /// exclusions leave the chosen row empty, the other row is tried once.
        /// </summary>
        private static List<SlotVO> GetRow(List<SlotVO> enemies, EFormationType type, List<SlotVO> exclusiveList)
        {
            var hasFront = false;

            if (HasFront(enemies, type) && HasBack(enemies, type))
            {
                var firstCheck = NewSimpleRandom.NextInt(100);

                if (firstCheck < 80)
                    hasFront = true;
            }
            else if (HasFront(enemies, type))
            {
                hasFront = true;
            }

            var activeRow = hasFront ? GetFront(enemies, type) : GetBack(enemies, type);
            var targets = GetFromRow(activeRow, exclusiveList);

            if (targets.Count <= 0)
            {
                activeRow = hasFront ? GetBack(enemies, type) : GetFront(enemies, type);
                targets = GetFromRow(activeRow, exclusiveList);
            }

            return targets;
        }

        /// <summary>
        /// Copies the row minus excluded slots; a null exclusiveList keeps all of them.
        /// </summary>
        private static List<SlotVO> GetFromRow(List<SlotVO> enemies, List<SlotVO> exclusiveList)
        {
            var row = new List<SlotVO>();

            for (var i = 0; i < enemies.Count; i++)
            {
                var slot = enemies[i];

                if (exclusiveList != null && exclusiveList.Contains(slot))
                    continue;

                row.Add(slot);
            }

            return row;
        }

        /// <summary>
        /// Walks the slots circularly from startIndex, visiting each slot at most once. For 3 slots
        /// and startIndex 4 the order is 1, 2, 0. It stops at the first active slot not excluded;
        /// an excluded active slot clears the result and the walk goes on. The final pick is
        /// dropped to null unless its actor is targetable.
        /// </summary>
        public static SlotVO FindFirstAliveAndNotSelected(List<SlotVO> slots, int startIndex, List<SlotVO> exclusiveList = null)
        {
            SlotVO found = null;
            var loopCount = 0;

            while (loopCount < slots.Count)
            {
                if (loopCount++ >= slots.Count)
                {
                    LoggerUtil.LogError(LoggerTags.Combat, "Every actors in row is inactive");
                    break;
                }

                // The modulo wraps the index so a random start anywhere in range still covers
                // every slot.
                found = slots[startIndex++ % slots.Count];

                if (found.Actor.IsActive)
                {
                    if (exclusiveList != null && exclusiveList.Contains(found))
                    {
                        found = null;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if(found == null)
            {
                return null;
            }

            if (!found.Actor.IsTargetable)
            {
                found = null;
            }

            return found;
        }

        /// <summary>
        /// Front-row slots with an active actor, in input order.
        /// </summary>
        private static List<SlotVO> GetFront(List<SlotVO> slots, EFormationType type)
        {
            var list = new List<SlotVO>();

            for (var i = 0; i < slots.Count; i++)
            {
                var slot = slots[i];

                if (slot.IsFrontRow && slot.Actor.IsActive)
                    list.Add(slot);
            }

            return list;
        }

        /// <summary>
        /// Back-row slots with an active actor, in input order.
        /// </summary>
        private static List<SlotVO> GetBack(List<SlotVO> slots, EFormationType type)
        {
            var list = new List<SlotVO>();

            for (var i = 0; i < slots.Count; i++)
            {
                var slot = slots[i];

                if (slot.IsBackRow && slot.Actor.IsActive)
                    list.Add(slot);
            }

            return list;
        }

        /// <summary>
        /// True as soon as one front-row slot holds an active actor.
        /// </summary>
        private static bool HasFront(List<SlotVO> slots, EFormationType type)
        {
            for (var i = 0; i < slots.Count; i++)
            {
                var slot = slots[i];

                if (slot.IsFrontRow && slot.Actor.IsActive)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True as soon as one back-row slot holds an active actor.
        /// </summary>
        private static bool HasBack(List<SlotVO> slots, EFormationType type)
        {
            for (var i = 0; i < slots.Count; i++)
            {
                var slot = slots[i];

                if (slot.IsBackRow && slot.Actor.IsActive)
                    return true;
            }

            return false;
        }
    }
}
