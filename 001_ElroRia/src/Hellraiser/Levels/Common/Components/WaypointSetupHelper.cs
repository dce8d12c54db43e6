using UnityEngine;

namespace ElroRia.Hellraiser.Levels.Common.Components
{

    /// <summary>
    /// Component which defines two waypoints for the formation and camera.
    /// One for the center of the formation and one for the camera.
    /// Can only be active in editor mode
    /// </summary>
    [ExecuteInEditMode]
    public class WaypointSetupHelper : MonoBehaviour
    {
        /// <summary>
        /// Transform for the formation
        /// </summary>
        [SerializeField]
        private Transform formation;


        /// <summary>
        /// Transform for the camera
        /// </summary>
        [SerializeField]
        private Transform cam;

        /// <summary>
        /// In edit mode the formation follows this object and the camera sits 2.5 units ahead on x;
        /// in play mode nothing is moved. Both transforms must be assigned.
        /// </summary>
        void Update()
        {
            if (!Application.isPlaying)
            {
                formation.position = transform.position;

                // The two-argument Vector3 has z = 0, so the camera keeps this object's y and z.
                cam.position = new Vector3(2.5f, 0) + transform.position;
            }
        }
    }

}
