/*
 * Snapshot of camera rig values taken when a reset begins; each property is eased from these back
 * to its initial value.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Camera.VOs
{
    public class AnimatedResetVO : AAnimationVO
    {
        public Vector3 StartPanPosition { get; set; }

        public Vector3 StartCameraPosition { get; set; }

        public Vector3 StartZoomPosition { get; set; }

        public Vector3 StartRotation { get; set; }

        public float StartFoV { get; set; }

        public float StartNearClip { get; set; }

        public float StartFarClip { get; set; }
    }
}
