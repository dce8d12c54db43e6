/*
 * Start and target local offsets for a timed zoom animation.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Camera.VOs
{
    public class AnimatedZoomVO : AAnimationVO
    {
        public Vector3 StartPosition { get; set; }

        public Vector3 Destination { get; set; }
    }
}
