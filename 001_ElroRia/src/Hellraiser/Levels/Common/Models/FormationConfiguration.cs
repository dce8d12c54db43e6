/*
 * Provides world positions and front-row flags for team slots from the FormationSettings resource,
 * plus a localized label per formation type. Init runs after injection and copies each hero and
 * enemy formation's slots into two dictionaries keyed by formation type. All lookups read these
 * dictionaries, so Init must run first. A missing formation type or slot index is logged and
 * answered with a fallback: an empty slot array, Vector3.zero or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Localization;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.RockyCore.ResourceHandling;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Levels.Common.Models
{
    /// <summary>
    /// Configuration for the formation points of the teams
    /// </summary>
    public class FormationConfiguration
    {
        #region Constants

        /// <summary>
        /// Defines the fight area size, used in combat for auto separation
        /// </summary>
        public const float FIGHT_ZONE = 5f;

        /// <summary>
        /// Defines the spawn offset for the enemy and hero formations, used to create "arena polygons" in MapForge
        /// </summary>
        public const float SPAWN_OFFSET = 8f;
      
        /// <summary>
        /// Defines the win offset, used to move heroes out of the formation area after combat
        /// </summary>
        public const float WIN_OFFSET = 1.6f;

        #endregion

        #region Public

        /// <summary>
        /// Resource Service Dependency Injection
        /// </summary>
        [Inject]
        public IResourcesService ResourcesService { get; set; }

        #endregion

        #region Private

        /// <summary>
        /// Filled once in Init, holding one slot array per formation type.
        /// </summary>
        private Dictionary<EFormationType, Slot[]> heroFormationPoints;
        private Dictionary<EFormationType, Slot[]> enemyFormationPoints;

        #endregion

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        [PostConstruct]
        public void Init()
        {
            heroFormationPoints = new Dictionary<EFormationType, Slot[]>();
            enemyFormationPoints = new Dictionary<EFormationType, Slot[]>();

            // Uses the injected resources service, which must already be set when this
            // PostConstruct method runs.
            FormationSettings settings = ResourcesService.Get<FormationSettings>("Settings/FormationSettings");

            foreach (var formation in settings.HeroFormations)
            {
                // Dictionary.Add throws on a repeated key, so each formation type may appear only
                // once per list.
                heroFormationPoints.Add(formation.Type, formation.Slots);
            }

            foreach (var formation in settings.EnemyFormations)
            {
                enemyFormationPoints.Add(formation.Type, formation.Slots);
            }
        }

        /// <summary>
        /// Shifts the chosen slot's position along x only; a slot at (2,0,1) with xOffset 10 gives
        /// (12,0,1).
        /// </summary>
        public Vector3 GetFormationPosition(EFormationType formationType, SlotTypeId pSlotTypeId, float xOffset)
        {
            Slot[] slots = GetPoints(formationType, pSlotTypeId.Type);

            // An index past the end, which includes every index when the type is unknown and an
            // empty array comes back, is logged and yields Vector3.zero.
            if (pSlotTypeId.SlotID < slots.Length)
            {
                Slot slot = slots[pSlotTypeId.SlotID];
                Vector3 pos = slot.Position + new Vector3(xOffset,0,0);
                return pos;
            }

            LoggerUtil.LogError(LoggerTags.C_Formation, "No formation point for slot: "+pSlotTypeId);

            return Vector3.zero;
        }
            
        public Vector3 GetNextPoint(Vector3 currentPoistion, EActorType actorType)
        {
            // Heroes step 8 units toward +x and every other actor type 8 toward -x; for a hero,
            // (3,0,1) becomes (11,0,1).
            float newX = (actorType == EActorType.Hero) ? currentPoistion.x + 8.0f : currentPoistion.x - 8.0f;
            return new Vector3(newX, currentPoistion.y, currentPoistion.z);
        }

        private Slot[] GetPoints(EFormationType formationType, EActorType actorType)
        {
            // Every actor type other than Hero, None included, reads the enemy pool.
            var pool = (actorType == EActorType.Hero) ? heroFormationPoints : enemyFormationPoints;
            if (pool.ContainsKey(formationType))
            {
                return pool[formationType];
            }

            LoggerUtil.LogError(LoggerTags.C_Formation, String.Format("Can't find formation points for ID {0}", formationType.ToString()));

            // An empty array sends callers into their own out-of-range branch instead of failing
            // here.
            return new Slot[0];

        }

        /// <summary>
        /// Same lookup as GetFormationPosition, but returns the slot's front-row flag, or false
        /// when the slot is absent.
        /// </summary>
        public bool IsFrontRow(EFormationType formationType, SlotTypeId pSlotTypeId)
        {
            Slot[] slots = GetPoints(formationType, pSlotTypeId.Type);

            if (pSlotTypeId.SlotID < slots.Length)
            {
                return slots[pSlotTypeId.SlotID].isFrontRow;
            }

            LoggerUtil.LogError(LoggerTags.C_Formation, "No spawn point for slot: " + pSlotTypeId);

            return false;
        }

        public static string GetFormationString(EFormationType pFormationType)
        {
            // Only the four Full and Balanced types get a label; the numbers fill {back} and
            // {front} in one localization key and always sum to five.
            switch (pFormationType)
            {
                case EFormationType.FullBack:
                    return Localize.Text("teamConfiguration_dialog_label_formation", new Hashtable { { "{back}", "4" }, { "{front}", "1" } });
                case EFormationType.BalancedBack:
                    return Localize.Text("teamConfiguration_dialog_label_formation", new Hashtable { { "{back}", "3" }, { "{front}", "2" } });
                case EFormationType.BalancedFront:
                    return Localize.Text("teamConfiguration_dialog_label_formation", new Hashtable { { "{back}", "2" }, { "{front}", "3" } });
                case EFormationType.FullFront:
                    return Localize.Text("teamConfiguration_dialog_label_formation", new Hashtable { { "{back}", "1" }, { "{front}", "4" } });
            }

            // Any other type, Home for example, is logged and returns an empty string.
            LoggerUtil.LogError(LoggerTags.C_Loc, "Can' find string for Formation Type: " + pFormationType);
            return string.Empty;
        }
    }
}
