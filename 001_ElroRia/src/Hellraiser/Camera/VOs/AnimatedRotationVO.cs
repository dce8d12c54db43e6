/*
 * Start and target Euler angles, in degrees, for a timed rig rotation.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Camera.VOs
{
    public class AnimatedRotationVO : AAnimationVO
    {
        public Vector3 StartRotation { get; set; }

        public Vector3 RotationDestination { get; set; }
    }
}
