/*
 * Drives a combat camera rig from LateUpdate. Per-frame updaters for move, zoom, rotation and
 * field of view each read an animation value object that a public starter method fills, and each
 * fires that object's callback when its timer runs out. Position comes from one of three sources
 * in priority order: an active MoveToCenter, then an active Reset, and otherwise damped following
 * of the top of a stack of tracked transforms whose bottom is the anchor given to SetAnchor. Reset
 * finishes the pending zoom and rotation, pops the stack back to the anchor and eases every
 * property back to the values captured in Awake. The class also runs position shakes, swaps in a
 * skill background by toggling culling layers, and moves an audio listener anchor along its local
 * z axis based on the camera-to-anchor distance.
 */
namespace ElroRia.Hellraiser.Camera.Controllers
{
    using System;
    using System.Collections.Generic;

    using DG.Tweening;

    using UnityEngine;

    using Levels.Common.Components;
    using VOs;

    public class CombatCamera : BaseCamera
    {
        #region Constants and Fields

        /// <summary>
        /// Follow smoothing rate set in Awake and restored by Reset; StartFollow can override it
        /// until the next Reset.
        /// </summary>
        private const float defaultDamping = 10f;

        /// <summary>
        /// One value object per animation kind, each holding timer, duration, curve and callback;
        /// IsFinished false marks zoom, rotation and FoV as running.
        /// </summary>
        private AnimatedFoVVO fovVO = new AnimatedFoVVO();

        /// <summary>
        /// MoveUpdate treats move and reset as running while Duration is above zero rather than by
        /// IsFinished, which is why their finish paths zero Duration.
        /// </summary>
        private AnimatedMoveVO moveVO = new AnimatedMoveVO();

        private AnimatedResetVO resetVo = new AnimatedResetVO();

        private AnimatedRotationVO rotationVo = new AnimatedRotationVO();

        private AnimatedZoomVO zoomVo = new AnimatedZoomVO();
        
        [SerializeField]
        private Transform anchorSkillBackground;

        [SerializeField]
        private Transform anchorAudioListener;

        [SerializeField]
        private float distanceBetweenAudioListenerAndCombatCenter = 10f;

        private AnimationCurve followCurve;

        /// <summary>
        /// Multiplies the follow offset's x each frame, so -1 mirrors the camera to the other side
        /// of the target.
        /// </summary>
        private int followSide;

        private Vector3 followOffset;

        private float damping = 10f;

        /// <summary>
        /// Rig rotation captured in Awake; Reset eases back to it.
        /// </summary>
        private Vector3 basicRotation;

        /// <summary>
        /// Camera local position with x forced to 0, the value Reset eases cameraTran back to.
        /// </summary>
        private Vector3 startCameraPosition;

        private float startFov;

        private float startNearClip;

        private float startFarClip;

        /// <summary>
        /// Follow targets; the top is what the rig follows and what Reset pans to. Reset pops until
        /// trackingTransform is on top, so SetAnchor must have been called first or Peek throws
        /// once the stack is empty.
        /// </summary>
        private Stack<Transform> trackingCameraTargets = new Stack<Transform>();

        private GameObject currentSkillBackground;

        /// <summary>
        /// Live shake tween, nulled by its own OnComplete; Shake, Reset and OnDestroy end it.
        /// </summary>
        private Tweener shakeTween;

        /// <summary>
        /// Anchor set by SetAnchor: bottom of the follow stack, fixed reference for MoveToCenter,
        /// and reference point for the audio listener.
        /// </summary>
        private Transform trackingTransform;

        /// <summary>
        /// Cached root transform that MoveUpdate pans and RotationUpdate turns.
        /// </summary>
        private Transform tran;
        
        #endregion

        #region Methods

        protected override void Awake()
        {
            base.Awake();

            this.tran = this.transform;
            // Centres the camera on x in world space before the start values below are read.
            this.cameraTran.position = new Vector3(0f, this.cameraTran.position.y, this.cameraTran.position.z);
            this.basicRotation = this.tran.rotation.eulerAngles;
            this.startCameraPosition = new Vector3(0f, this.cameraTran.localPosition.y, this.cameraTran.localPosition.z);
            this.startFov = this.cam.fieldOfView;
            this.startNearClip = this.cam.nearClipPlane; 
            this.startFarClip = this.cam.farClipPlane;

            this.damping = defaultDamping;
            // Marking every value object finished keeps the per-frame updaters idle until a
            // starter fills them; without it UpdateFoV would evaluate a null curve on the first
            // frame.
            this.moveVO.IsFinished = true;
            this.zoomVo.IsFinished = true;
            this.rotationVo.IsFinished = true;
            this.resetVo.IsFinished = true;
            this.fovVO.IsFinished = true;
        }

        protected override void Start()
        {
            // base.Start runs in builds, and in the editor only in play mode.
            if ((Application.isEditor && Application.isPlaying) || !Application.isEditor)
            {
                base.Start();
            }
        }

        public void SetAnchor(Transform trackingTransform)
        {
            // Calling this again pushes another entry and makes the new transform the one
            // StopFollow and Reset stop at.
            this.trackingTransform = trackingTransform;
            this.trackingCameraTargets.Push(trackingTransform);
        }

        protected override void OnDestroy()
        {
            StopFollow();
            this.StopAllCoroutines();

            // Kill the shake so the tween stops moving a transform that is being destroyed.
            if (this.shakeTween != null)
            {
                this.shakeTween.Kill();
            }

            base.OnDestroy();
        }

        public override void Update()
        {
            if (!this.applySettings)
            {
                return;
            }

            base.Update();
        }

        // Update is called once per frame
        private void LateUpdate()
        {
            if (UnityEngine.Application.isPlaying)
            {
                // Order matters: UpdateFoV runs after MoveUpdate, so an active ChangeFoV overrides
                // the field of view a running Reset wrote on the same frame, and a Zoom started
                // after Reset likewise overrides the reset's zoom.
                this.MoveUpdate();
                this.ZoomUpdate();
                this.RotationUpdate();
                this.UpdateFoV();
                this.UpdateAudioListenerAnchor();
            }
        }

        private void UpdateAudioListenerAnchor()
        {
            // Needs trackingTransform, so SetAnchor must run before the first play-mode
            // LateUpdate. The exact float comparison means the listener is repositioned on nearly
            // every frame.
            float currentDistance = Vector3.Distance(this.trackingTransform.position, this.anchorAudioListener.position);
            if (this.distanceBetweenAudioListenerAndCombatCenter != currentDistance)
            {
                // Example: with the camera 25 units from the anchor and a configured gap of 10,
                // the listener goes to local z 15.
                float distanceCameraToTarget = Vector3.Distance(this.cameraTran.position, this.trackingTransform.position);
                this.anchorAudioListener.localPosition = new Vector3(
                    0f, 
                    0f, 
                    distanceCameraToTarget - this.distanceBetweenAudioListenerAndCombatCenter);
            }
        }

        public void ForceInstantUpdate()
        {
            // Snaps to the top target with no follow offset or damping; throws if the stack is
            // empty.
            this.tran.position = this.trackingCameraTargets.Peek().position;
        }

        public void SetClipPlanes(float near, float far)
        {
            cam.nearClipPlane = near;
            cam.farClipPlane = far;
        }

        public void Shake(float duration, Vector3 strength, int vibrato = 10, float randomness = 90, Action finishCallback = null)
        {
            if (this.shakeTween != null)
            {
                // Complete(true) fires the old tween's OnComplete, so its callback runs and the
                // field is cleared before the new shake is assigned.
                this.shakeTween.Complete(true);
            }

            this.shakeTween = this.cameraTran.DOShakePosition(duration, strength, vibrato, randomness).OnComplete(
                () =>
                    {
                        // Cleared before the callback so the callback can start a new Shake
                        // without completing it.
                        this.shakeTween = null;
                        if (finishCallback != null)
                        {
                            finishCallback();
                        }
                    });
        }

        public void StartFollow(Transform targetTran, Vector3 offset, float damp, int side)
        {
            // This damping stays in effect after StopFollow; only Reset restores defaultDamping.
            this.damping = damp;
            this.followSide = side;
            this.followOffset = offset;
            this.trackingCameraTargets.Push(targetTran);
        }
        
        public void StopFollow()
        {
            //Only remove the top of the stack if there is one and it is not the trackingTransform, because the trackingTransform represents the body of the hero.
            //If the trackingTransform were removed from the top of the stack, the
            //Hero would be totally disconnected from the camera.
            if (this.trackingCameraTargets.Count > 0 && this.trackingTransform != this.trackingCameraTargets.Peek())
            {
                // Pops one entry only, so nested StartFollow calls need one StopFollow each.
                this.trackingCameraTargets.Pop();
            }

            // Cleared even when nothing was popped, so an outer target resumes with no offset.
            this.followOffset = Vector3.zero;
        }

        public GameObject GetBackground()
        {
            return currentSkillBackground;
        }

        public void ShowBackground(GameObject backgroundPrefab, bool flip)
        {
           if (backgroundPrefab != null)
            {
                this.currentSkillBackground = UnityEngine.Object.Instantiate(backgroundPrefab);
                // worldPositionStays false keeps the prefab's own local pose under
                // anchorSkillBackground.
                this.currentSkillBackground.transform.SetParent(this.anchorSkillBackground, false);

                // flip left/right
                if (flip)
                {
	                var localScale = this.currentSkillBackground.transform.localScale;
	                localScale.x *= -1;
	                this.currentSkillBackground.transform.localScale = localScale;
                }
            }

            // The layers are swapped even when backgroundPrefab is null.
            this.ChangeCameraLayer("Environment", false);
            this.ChangeCameraLayer("SkillBackground", true);
        }

        public void ResetBackground()
        {
            if (this.currentSkillBackground != null)
            {
                // Deactivating first hides the object immediately, because Destroy only takes
                // effect at the end of the frame.
                this.currentSkillBackground.SetActive(false);
                UnityEngine.Object.Destroy(this.currentSkillBackground);
                this.currentSkillBackground = null;
            }

            this.ChangeCameraLayer("SkillBackground", false);
            this.ChangeCameraLayer("Environment", true);
        }

        private void ChangeCameraLayer(string layerName, bool visible)
        {
            if (visible)
            {
                // Example: layer 8 sets bit 256. NameToLayer returns -1 for an unknown name, and
                // -1 & 31 is 31, so such a name toggles bit 31.
                this.cam.cullingMask |= 1 << (LayerMask.NameToLayer(layerName) & 31);
            }
            else
            {
                this.cam.cullingMask &= ~(1 << (LayerMask.NameToLayer(layerName) & 31));
            }
        }

        public void Zoom(float duration, float distance, AnimationCurve curve, Action finishCallback)
        {
            // Ends any running zoom first and fires its callback, so only one zoom runs at a time;
            // the other starters do the same for their kind.
            this.FinishZoomAction();

            this.zoomVo.IsFinished = false;
            this.zoomVo.Curve = curve;
            this.zoomVo.StartPosition = this.zoomTran.localPosition;
            // The destination is a local offset straight along z. A distance of 0 leaves the zoom
            // transform still, because ZoomUpdate skips zero destinations, but the callback still
            // fires when the timer runs out.
            this.zoomVo.Destination = new Vector3(0, 0, distance);
            this.zoomVo.FinishCallback = finishCallback;
            this.zoomVo.Duration = duration;
            this.zoomVo.Timer = duration;
        }

        private void ZoomUpdate()
        {
            if (!this.zoomVo.IsFinished)
            {
                this.zoomVo.Timer -= UnityEngine.Time.deltaTime;

                if (this.zoomVo.Destination.sqrMagnitude > 0)
                {
                    // t rises from 0 to 1 as Timer counts down: with Duration 2, after 0.5 s Timer
                    // is 1.5 and t is 0.25. The last frame can push Timer below 0 and t past 1.
                    float t = 1 - (this.zoomVo.Timer / this.zoomVo.Duration);
                    float lerp = this.zoomVo.Curve.Evaluate(t);
                    // Vector3.Slerp turns the direction and lerps the length; for two points on
                    // the same side of the z axis this is a straight lerp.
                    zoomTran.localPosition = Vector3.Slerp(this.zoomVo.StartPosition, this.zoomVo.Destination, lerp);
                }

                if (this.zoomVo.Timer <= 0)
                {
                    if (!this.FinishZoomAction())
                    {
                        SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.CAMERAS, "Something goes really wrong, Zoom Action has no finish callback setted!!!");
                    }
                }
            }
        }

        private bool FinishZoomAction()
        {
            // Finishing early does not snap to the destination; the transform stays where the last
            // frame left it.
            if (!this.zoomVo.IsFinished)
            {
                this.zoomVo.Destination = Vector3.zero;
                // IsFinished is set and the callback field cleared before the callback runs, so a
                // callback that starts a new zoom is not finished again and keeps its new
                // callback.
                this.zoomVo.IsFinished = true;

                if (this.zoomVo.FinishCallback != null)
                {
                    Action callback = this.zoomVo.FinishCallback;
                    this.zoomVo.FinishCallback = null;
                    callback();
                }

                return true;
            }

            return false;
        }

        public void RotateAroundTarget(float duration, float angle, float angleX, AnimationCurve curve, Action finishCallback)
        {
            this.FinishRotationAction();

            rotationVo.IsFinished = false;
            rotationVo.StartRotation = this.tran.rotation.eulerAngles;
            // Keeps the current roll; x is pitch and y is yaw, in degrees.
            rotationVo.RotationDestination = new Vector3(angleX, angle, this.tran.rotation.eulerAngles.z);
            rotationVo.Curve = curve;
            rotationVo.Duration = duration;
            rotationVo.Timer = duration;
            rotationVo.FinishCallback = finishCallback;
        }

        private void RotationUpdate()
        {
            if (!this.rotationVo.IsFinished)
            {
                this.rotationVo.Timer -= UnityEngine.Time.deltaTime;

                // A destination of (0,0,0) counts as nothing to animate, so rotating to all-zero
                // angles only runs the timer.
                if (rotationVo.RotationDestination.sqrMagnitude > 0)
                {
                    float lerp = rotationVo.Curve.Evaluate(1 - (this.rotationVo.Timer / this.rotationVo.Duration));
                    this.tran.rotation = Quaternion.Euler(
                        Mathf.LerpAngle(this.rotationVo.StartRotation.x, this.rotationVo.RotationDestination.x, lerp),
                        Mathf.LerpAngle(this.rotationVo.StartRotation.y, this.rotationVo.RotationDestination.y, lerp),
                        Mathf.LerpAngle(this.rotationVo.StartRotation.z, this.rotationVo.RotationDestination.z, lerp));
                }

                if (this.rotationVo.Timer <= 0)
                {
                    if (!this.FinishRotationAction())
                    {
                        SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.CAMERAS, "Something goes really wrong, Rotation Action has no finish callback setted!!!");
                    }
                }
            }
        }

        private bool FinishRotationAction()
        {
            if (!this.rotationVo.IsFinished)
            {
                this.rotationVo.RotationDestination = Vector3.zero;
                this.rotationVo.Timer = 0;
                this.rotationVo.IsFinished = true;

                if (this.rotationVo.FinishCallback != null)
                {
                    Action callback = this.rotationVo.FinishCallback;
                    this.rotationVo.FinishCallback = null;
                    callback();
                }

                return true;
            }

            return false;
        }

        public void ChangeFoV(float fov, float duration, AnimationCurve curve, Action finishCallback)
        {
            this.FinishFoVAction(); 

            // Starts from the current field of view, so a ChangeFoV issued during another one
            // continues from wherever that one had reached.
            this.fovVO.StartFoV = this.cam.fieldOfView;
            this.fovVO.EndFoV = fov;
            this.fovVO.Curve = curve;
            this.fovVO.FinishCallback = finishCallback;
            this.fovVO.Timer = duration;
            this.fovVO.Duration = duration;
            this.fovVO.IsFinished = false;
        }

        private void UpdateFoV()
        {
            if (!this.fovVO.IsFinished)
            {
                this.fovVO.Timer -= UnityEngine.Time.deltaTime;

                // Unlike zoom and rotation there is no zero-destination guard, so every target
                // value, including 0, is animated.
                float t = 1 - (this.fovVO.Timer / this.fovVO.Duration);
                float lerp = this.fovVO.Curve.Evaluate(t);
                this.cam.fieldOfView = Mathf.Lerp(this.fovVO.StartFoV, this.fovVO.EndFoV, lerp);

                if (this.fovVO.Timer <= 0)
                {
                    if (!this.FinishFoVAction())
                    {
                        SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.CAMERAS, "Something goes really wrong, FoV Action has no finish callback setted!!!");
                    }
                }
            }
        }

        private bool FinishFoVAction()
        {
            if (!this.fovVO.IsFinished)
            {
                this.fovVO.Timer = 0;
                this.fovVO.IsFinished = true;

                if (this.fovVO.FinishCallback != null)
                {
                    Action callback = this.fovVO.FinishCallback;
                    this.fovVO.FinishCallback = null;
                    callback();
                }

                return true;
            }

            return false;
        }

        public void MoveToCenter(Vector3 offset, float duration, AnimationCurve curve, Action finishCallback)
        {
            this.FinishMoveAction();

            this.moveVO.IsFinished = false;
            this.moveVO.MoveStartPosition = this.tran.position;
            // The destination is fixed at start from the anchor, not from the top of the follow
            // stack, and does not change if the anchor moves.
            this.moveVO.MoveDestinationPosition = this.trackingTransform.position + offset;
            this.moveVO.Timer = duration;
            this.moveVO.Duration = duration;
            this.moveVO.Curve = curve;
            this.moveVO.FinishCallback = finishCallback;
        }

        private void MoveUpdate()
        {
            // Position source priority: a move while its Duration is above zero, then a reset,
            // then following. A reset started during a move waits, with its timer stopped, until
            // the move ends.
            if (this.moveVO.Duration > 0)
            {
                this.moveVO.Timer -= UnityEngine.Time.deltaTime;

                float t = 1 - (this.moveVO.Timer / this.moveVO.Duration);
                float lerp = this.moveVO.Curve.Evaluate(t);
                this.tran.position = Vector3.Slerp(this.moveVO.MoveStartPosition, this.moveVO.MoveDestinationPosition, lerp);

                if (this.moveVO.Timer <= 0)
                {
                    if (!this.FinishMoveAction())
                    {
                        SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.CAMERAS, "Something goes really wrong, Move Action has no finish callback setted!!!");
                    }
                }
            }
            else if (this.resetVo.Duration > 0)
            {
                this.resetVo.Timer -= UnityEngine.Time.deltaTime;

                float t = 1 - (this.resetVo.Timer / this.resetVo.Duration);
                float lerp = this.resetVo.Curve.Evaluate(t);
                // Pans toward the current stack top every frame, so the reset tracks a moving
                // anchor.
                this.tran.position = Vector3.Slerp(this.resetVo.StartPanPosition, this.trackingCameraTargets.Peek().position, lerp);
                this.cameraTran.localPosition = Vector3.Slerp(this.resetVo.StartCameraPosition, this.startCameraPosition, lerp);

                this.tran.rotation = Quaternion.Euler(
                    Mathf.LerpAngle(this.resetVo.StartRotation.x, this.basicRotation.x, lerp),
                    Mathf.LerpAngle(this.resetVo.StartRotation.y, this.basicRotation.y, lerp),
                    Mathf.LerpAngle(this.resetVo.StartRotation.z, this.basicRotation.z, lerp));

                this.zoomTran.localPosition = Vector3.Slerp(this.resetVo.StartZoomPosition, Vector3.zero, lerp);
                this.cam.fieldOfView = Mathf.Lerp(this.resetVo.StartFoV, this.startFov, lerp);
                this.cam.nearClipPlane = Mathf.Lerp(this.resetVo.StartNearClip, this.startNearClip, lerp);
                this.cam.farClipPlane = Mathf.Lerp(this.resetVo.StartFarClip, this.startFarClip, lerp);

                if (this.resetVo.Timer <= 0)
                {
                    // Zeroing Duration sends MoveUpdate back to the follow branch on the next
                    // frame.
                    this.resetVo.Duration = 0;
                    this.resetVo.Timer = 0;
                    this.resetVo.IsFinished = true;
                    if (this.resetVo.FinishCallback != null)
                    {
                        this.resetVo.FinishCallback();
                    }
                }
            }
            else
            {
                // Example: offset (3,1,-5) with side -1 gives (-3,1,-5).
                Vector3 offset = new Vector3(this.followOffset.x * this.followSide, this.followOffset.y, this.followOffset.z);
                // The Slerp factor is deltaTime × damping: with damping 10 at 60 fps about 0.17 of
                // the remaining gap closes each frame; at 10 fps the factor is 1 and the rig
                // snaps, since Slerp clamps t to 0..1.
                this.tran.position = Vector3.Slerp(this.tran.position, this.trackingCameraTargets.Peek().position + offset, UnityEngine.Time.deltaTime * this.damping);
            }
        }

        private bool FinishMoveAction()
        {
            if (!this.moveVO.IsFinished)
            {
                this.moveVO.MoveDestinationPosition = Vector3.zero;
                this.moveVO.Duration = 0;
                this.moveVO.IsFinished = true;

                if (this.moveVO.FinishCallback != null)
                {
                    Action callback = this.moveVO.FinishCallback;
                    this.moveVO.FinishCallback = null;
                    callback();
                }

                return true;
            }

            return false;
        }

        public void Reset(float duration, AnimationCurve curve, Action finishCallback)
        {
            this.damping = defaultDamping;

            // StopFollow pops one entry and clears the offset; the loop below pops the rest.
            this.StopFollow();
            // Zoom, rotation and any previous reset finish here and fire their callbacks; a
            // running move or FoV change is left alone.
            this.FinishZoomAction();
            this.FinishRotationAction();
            this.FinishResetAction();

            if (this.shakeTween != null)
            {
                this.shakeTween.Complete(true);
            }

            while (this.trackingCameraTargets.Peek() != this.trackingTransform)
            {
                // loop pops the stack until only the idle camera remains
                this.trackingCameraTargets.Pop();
            }

            this.resetVo.IsFinished = false;
            this.resetVo.Curve = curve;
            this.resetVo.FinishCallback = finishCallback;
            // Snapshot the current state so MoveUpdate can ease each value from here back to the
            // Awake values.
            this.resetVo.StartPanPosition = this.tran.position;
            this.resetVo.StartRotation = this.tran.rotation.eulerAngles;
            this.resetVo.StartZoomPosition = this.zoomTran.localPosition;
            this.resetVo.StartFoV = this.cam.fieldOfView;
            this.resetVo.StartNearClip = this.cam.nearClipPlane;
            this.resetVo.StartFarClip = this.cam.farClipPlane;
            this.resetVo.Timer = duration;
            this.resetVo.Duration = duration;
            this.resetVo.StartCameraPosition = this.cameraTran.localPosition;
        }

        private bool FinishResetAction()
        {
            if (!this.resetVo.IsFinished)
            {
                this.resetVo.Duration = 0;
                this.resetVo.IsFinished = true;

                if (this.resetVo.FinishCallback != null)
                {
                    Action callback = this.resetVo.FinishCallback;
                    this.resetVo.FinishCallback = null;
                    callback();
                }

                return true;
            }

            return false;
        }

        #endregion
    }
}
