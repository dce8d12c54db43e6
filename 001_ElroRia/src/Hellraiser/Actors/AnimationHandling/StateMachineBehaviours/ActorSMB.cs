/*
 * An Animator state behaviour that reports an actor's animation progress through assignable
 * callbacks. It signals state enter and exit, fires one callback when normalized time reaches
 * Moment, and fires named keyframe events as their times are passed. The fired flags are cleared
 * on every enter, so each keyframe and the moment fire at most once per visit to the state.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.StateMachineBehaviours {

    [Serializable]
    public class KeyFrame {
        public string name;
        public float time;
        internal bool isFired = false;
    }

    public class ActorSMB : StateMachineBehaviour {
        public EAnimState ActionState;
        [Range( 0, 1f )]
        public float Moment;

        /// <summary>
        /// This is set only after OnTimeStateCallback has actually run, so a callback assigned
        /// mid-state can still fire once Moment has been passed.
        /// </summary>
        private bool isMomentFired = false;

        [SerializeField]
        public List<KeyFrame> keyframes;

        public Action<AnimatorStateInfo, EAnimState> OnEnterStateCallback { get; set; }
        public Action<AnimatorStateInfo, EAnimState> OnTimeStateCallback { get; set; }
        public Action<AnimatorStateInfo, EAnimState> OnExitStateCallback { get; set; }
        public Action<string> OnAnimEventCallback { get; set; }

        public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex ) {
            isMomentFired = false;
            for( int i = 0; i < keyframes.Count; i++ ) {
                keyframes[i].isFired = false;
            }
            if( OnEnterStateCallback != null ) {
                OnEnterStateCallback( stateInfo, ActionState );
            }
        }

        public override void OnStateUpdate( Animator animator, AnimatorStateInfo stateInfo, int layerIndex ) {
            for( int i = 0; i < keyframes.Count; i++ ) {
                if( keyframes[i].isFired == false ) {
                    // normalizedTime keeps growing past 1 on looping states. Because flags reset
                    // only on enter, a keyframe fires once per visit, not once per loop.
                    if( stateInfo.normalizedTime >= keyframes[i].time ) {
                        OnAnimEventCallback( keyframes[i].name );
                        keyframes[i].isFired = true;
                    }
                }
            }
            if( !isMomentFired ) {
                if( stateInfo.normalizedTime >= Moment ) {
                    if( OnTimeStateCallback != null ) {
                        OnTimeStateCallback( stateInfo, ActionState );
                        isMomentFired = true;
                    }
                }
            }
        }

        public override void OnStateExit( Animator animator, AnimatorStateInfo stateInfo, int layerIndex ) {
            // Flushes any keyframe the state left before reaching, so a listener still receives
            // every keyframe name when a transition cuts the state short. The Moment callback gets
            // no such flush.
            for( int i = 0; i < keyframes.Count; i++ ) {
                if( keyframes[i].isFired == false ) {
                    OnAnimEventCallback( keyframes[i].name );
                    keyframes[i].isFired = true;
                }
            }
            if( OnExitStateCallback != null ) {
                OnExitStateCallback( stateInfo, ActionState );
            }
        }
    }
}
