/*
 * Draws editor gizmos that preview hero and enemy team formations from the FormationSettings
 * asset. OnEnable loads that asset from Resources, and both gizmo callbacks draw the hero layout
 * in green. Except for Home and Win formations, they also draw the enemy layout in red. For each
 * of five slots, DrawFormationLayout places a preview mesh and a wire box, picking the mesh and
 * scale by cycling through ExampleMeshs and meshScaling. When no mesh is set, it draws a small
 * wire sphere instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Levels.Common.Components
{
    /// <summary>
    /// The GameObject with this script defines the position of a team formation in the game map
    /// It allows to define the formation layout both for heroes (green) and enemies (red).
    /// One you select the FormationType, Unity will draw the layout, this allows a quick definition
    /// of the formation by directly editing the formation position in the Gizmos.
    /// The current formation layout is stored in the FormationSettings Unity Object
    /// </summary>
    [ExecuteInEditMode]
    public class FormationEditorComponent : MonoBehaviour
    {
        /// <summary>
        /// Invalid draws nothing; Home and Win draw only the hero layout.
        /// </summary>
        public EFormationType FormationType;

        [Header("Example Mesh")]
        public Mesh[] ExampleMeshs;

        [HideInInspector]
        public FormationSettings Settings;

        /// <summary>
        /// Scales are reused cyclically per slot; the default { 1f } keeps every slot at unit
        /// scale.
        /// </summary>
        public float[] meshScaling = new float[]{ 1f };

        /// <summary>
        /// Yaw in degrees about the up axis; heroes turn by +rotation and enemies by -rotation.
        /// </summary>
        public float rotation = 45f;

        private void OnEnable()
        {
            // Reloaded each time the component is enabled; GetSlots reads it.
            Settings = Resources.Load<FormationSettings>("Settings/FormationSettings");
        }

        public void OnDrawGizmos()
        {
            DrawFormationLayout(Color.green, EActorType.Hero);

            if (FormationType != EFormationType.Home && FormationType != EFormationType.Win)
            {
                DrawFormationLayout(Color.red, EActorType.Enemy);
            }
        }

        public void OnDrawGizmosSelected()
        {
            DrawFormationLayout(Color.green, EActorType.Hero);

            if (FormationType != EFormationType.Home && FormationType != EFormationType.Win)
            {
                DrawFormationLayout(Color.red, EActorType.Enemy);
            }
        }

        void DrawFormationLayout(Color renderColor, EActorType actorType)
        {
            if (FormationType == EFormationType.Invalid || actorType == EActorType.None)
            {
                return;
            }

            Slot[] spawns = GetSlots(actorType, FormationType);
            // Enemies sit 5 units further along x than heroes; both layouts then follow this
            // object's x position, but not its y or z.
            Vector3 offset = actorType == EActorType.Hero ? Vector3.zero : new Vector3(5, 0, 0);
            offset.x += transform.position.x;

            Gizmos.color = renderColor;
            // Exactly five slots are drawn, so the formation's Slots array needs at least five
            // entries.
            for (int i = 0; i < 5; ++i)
            {
                Mesh currentMesh = GetMesh(i);
                Vector3 scale = GetScale(i);

                if (currentMesh)
                {

                    // Heroes face +x and enemies -x, then each is turned about the up axis; with
                    // rotation 45 a hero turns 45 degrees and an enemy -45.
                    Vector3 lookAt = (actorType == EActorType.Hero) ? Vector3.right : Vector3.left;
                    float rotationDegree = (actorType == EActorType.Hero) ? rotation : -rotation;
                    Quaternion spawnRotation = Quaternion.LookRotation(lookAt);
                    Quaternion rotationToActorPov = Quaternion.AngleAxis(rotationDegree, Vector3.up);

                    Vector3 position = spawns[i].Position + offset;
                    // Meshes rest on the ground plane whatever the slot's y is.
                    position.y = 0f;

                    Gizmos.DrawMesh(currentMesh, position, spawnRotation * rotationToActorPov, scale);

                    // Centred at y 0.75 so the 1.5-high box stands on the ground.
                    Vector3 pos = new Vector3(spawns[i].Position.x + offset.x, 0.75f, spawns[i].Position.z);
                    Gizmos.DrawWireCube(pos, new Vector3(1.5f, 1.5f, 1.338408f));
                }
                else
                {
                    // The sphere uses the raw slot position, without the actor-type or object x
                    // offset.
                    Gizmos.DrawWireSphere(spawns[i].Position, 0.25f);
                }
            }

            Gizmos.color = Color.white;
        }

        private Vector3 GetScale(int slotID)
        {
            var scale = new Vector3(1f, 1f, 1f);

            // set up mesh scaling
            if (meshScaling != null && meshScaling.Length > 0)
            {
                // Example: meshScaling {1, 0.8} gives slots 0 to 4 the scales 1, 0.8, 1, 0.8, 1.
                scale.x = scale.y = scale.z = meshScaling[slotID % meshScaling.Length];
            }

            return scale;
        }

        private Mesh GetMesh(int slotID)
        {
            // preview meshes
            Mesh mesh = null;
            if (ExampleMeshs != null && ExampleMeshs.Length > 0)
            {
                // Meshes cycle the same way, so two meshes alternate across the five slots.
                mesh = ExampleMeshs[slotID % ExampleMeshs.Length];
            }

            return mesh;
        }

        /// <summary>
        /// Chooses the hero or enemy list and returns the Slots of the first formation whose type
        /// matches.
        /// </summary>
        public Slot[] GetSlots(EActorType actorType, EFormationType formationType)
        {
            List<Formation> formationList = actorType == EActorType.Hero ?
                                            Settings.HeroFormations :
                                            Settings.EnemyFormations;

            return formationList.Find(f => f.Type == formationType).Slots;
        }
    }
}
