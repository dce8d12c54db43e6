/*
 * Shared state of one camera animation: countdown timer, total duration, easing curve, completion
 * callback and finished flag.
 */
namespace ElroRia.Hellraiser.Camera.VOs
{
    using System;

    using UnityEngine;

    public abstract class AAnimationVO
    {
        public float Timer { get; set; }

        public float Duration { get; set; }

        public Action FinishCallback { get; set; }

        public AnimationCurve Curve { get; set; }

        public bool IsFinished { get; set; }
    }
}
