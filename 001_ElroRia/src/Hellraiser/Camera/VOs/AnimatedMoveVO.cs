/*
 * Start and end world positions for a timed camera rig move.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Camera.VOs
{
    public class AnimatedMoveVO : AAnimationVO
    {
        public Vector3 MoveStartPosition { get; set; }

        public Vector3 MoveDestinationPosition { get; set; }
    }
}
