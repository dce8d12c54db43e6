/*
 * Scrubs an animation clip on the combat background over a set duration instead of letting the
 * Animator play it. Execute finds the background through the CombatCamera in the data, then its
 * child Animator, then the clip named AnimationClipName, and completes at once if any of them is
 * missing. Otherwise it disables the Animator and starts a coroutine in the COMBAT group that
 * samples the clip each frame along Curve until Duration has passed. Cancel stops that coroutine,
 * and Reset, Cancel and Complete all clear the cached references.
 */
using System.Collections;
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.Camera.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem.Commands
{
    [Node("Animate Background", "Animate Background.")]
	public class AnimateBackground : GameCommand
	{
        /// <summary>
        /// Measured in seconds, since it is compared with the summed Time.deltaTime.
        /// </summary>
        public float Duration = 1;
        public AnimationCurve Curve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
        public string AnimationClipName;

        private float currentTime;
        private CombatCamera camera;
        private GameObject background;
        private Animator animator;
        private AnimationClip animationClip;
        private IEnumerator animateRoutine;

        public AnimateBackground()
        {

        }

        public override void Reset()
        {
            base.Reset();
            cleanup();
        }

        public override void Cancel()
        {
            if (animateRoutine != null)
            {
                // Stopping the coroutine first keeps it from sampling again or calling Complete
                // after the cancel.
                CoroutineHelper.StopCoroutine(animateRoutine, ECoroutineGroup.COMBAT);
                animateRoutine = null;
            }
            base.Cancel();
            cleanup();
        }

        public override void Complete() 
        {
            base.Complete();
            cleanup();
        }

        private void cleanup()
        {
            currentTime = 0;
            camera = null;
            background = null;
            animator = null;
            animationClip = null;
        }

        public override void Execute()
        {
            base.Execute();

            currentTime = 0;
            camera = data.Get<CombatCamera>();
            background = camera.GetBackground();
            if (!background)
            {
                Complete();
                return;
            }
            
            animator = background.transform.GetComponentInChildren<Animator>();
            if (!animator)
            {
                Complete();
                return;
            }

            animationClip = null;
            // An empty name leaves the clip null, which makes the check below complete the command
            // immediately.
            if (!string.IsNullOrEmpty(AnimationClipName))
            {
                foreach (var clip in animator.runtimeAnimatorController.animationClips)
                {
                    if (clip.name == AnimationClipName)
                    {
                        animationClip = clip;
                        break;
                    }
                }
            }
            
            if (!animationClip)
            {
                Complete();
                return;
            }

            // A running Animator would overwrite the pose that is sampled by hand each frame.
            animator.enabled = false;
            animateRoutine = animate();
            CoroutineHelper.StartCoroutine(animateRoutine, ECoroutineGroup.COMBAT);
        }

        private IEnumerator animate()
        {
            while (true)
            {
                // With Duration 2 and currentTime 0.5 this gives 0.25; with the default linear
                // curve and a 4-second clip, the pose is sampled at 1 second.
                var normalizedTime = currentTime / Duration;
                var curveTime = Curve.Evaluate(normalizedTime);
                var clipTime = curveTime * animationClip.length;

                animationClip.SampleAnimation(animator.gameObject, clipTime);
                currentTime += Time.deltaTime;

                // The frame that crosses Duration completes without sampling, so the last pose
                // shown is the one from the previous frame.
                if (currentTime >= Duration)
                {
                    Complete();
                    break;
                }
                
                yield return null;
            }
        }
		
		public override IGameCommand Clone()
		{
			AnimateBackground command = new AnimateBackground();
			command.Duration = Duration;
			command.Curve = Curve;
            command.AnimationClipName = AnimationClipName;
			return command;
		}
	}
}
