/*
 * Caches Animator parameter hashes for an actor's triggers, states and speed parameter. It also
 * maps an action state to its transition hash, checks whether an Animator defines a given
 * parameter, and converts movement speed into the MovementSpeedScale float. The hashes are
 * computed by Animator.StringToHash when the statics are initialised, so callers hand the Animator
 * ints instead of strings.
 */
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.Controllers {

    public class AnimationControllerConst {

#pragma warning disable RCS1213 // Unused member declaration
        public static readonly int DASH_TO_TARGET = Animator.StringToHash( "DashToTarget" );
        public static readonly int DASH_BACK = Animator.StringToHash( "DashBack" );
        public static readonly int ATTACK_TARGET = Animator.StringToHash( "AttackTarget" );
        public static readonly int TO_IDLE = Animator.StringToHash( "ToIdle" );
        public static readonly int MOVE = Animator.StringToHash( "Move" );
        public static readonly int STOP_MOVE = Animator.StringToHash( "StopMove" );
        public static readonly int GOT_HIT = Animator.StringToHash( "GotHit" );
        public static readonly int DYING = Animator.StringToHash( "Dying" );
        public static readonly int STUNNED = Animator.StringToHash( "Stunned" );
        public static readonly int FREE_WILLIED = Animator.StringToHash( "FreeWillied" );
        public static readonly int WINNING = Animator.StringToHash( "Winning" );
        public static readonly int TO_STANDARD = Animator.StringToHash( "ToStandard" );
        public static readonly int TO_CRITICAL = Animator.StringToHash( "ToCritical" );
        public static readonly int TO_SKILL1 = Animator.StringToHash( "ToSkill1" );
        public static readonly int TO_SKILL2 = Animator.StringToHash( "ToSkill2" );
        public static readonly int REVIVED = Animator.StringToHash( "Revived" );
        /// <summary>
        /// The hash below is derived from this string, so the name and the hash always refer to the
        /// same parameter.
        /// </summary>
        public static readonly string MOVEMENT_SPEED_SCALE_NAME = "MovementSpeedScale";

        public static readonly int MOVEMENT_SPEED_SCALE = Animator.StringToHash( MOVEMENT_SPEED_SCALE_NAME );
#pragma warning restore RCS1213 // Unused member declaration

        /// <summary>
        /// Only the four listed states have a transition hash. Any other value logs an error and
        /// falls back to TO_STANDARD, so callers always receive a usable hash.
        /// </summary>
        public static int GetAnimHash( EAnimState animState ) {
            switch( animState ) {
                case EAnimState.Standard:
                    return TO_STANDARD;
                case EAnimState.Critical:
                    return TO_CRITICAL;
                case EAnimState.Skill1:
                    return TO_SKILL1;
                case EAnimState.Skill2:
                    return TO_SKILL2;
                default: {
                    LoggerUtil.LogError( LoggerTags.ANIMATION, "Can't Play animation for action: " + animState );
                    return TO_STANDARD;
                }
            }
        }

        /// <summary>
        /// Does a linear scan over animator.parameters where both name and type must match. A Float
        /// named "Move" does not satisfy a Trigger query for "Move", and an empty parameter list
        /// returns false.
        /// </summary>
        public static bool HasParameter( Animator animator, string paramName, AnimatorControllerParameterType type ) {
            foreach( var param in animator.parameters ) {
                if( param.name == paramName && param.type == type ) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Performs the same check keyed by name hash, so callers can pass the cached constants
        /// above directly.
        /// </summary>
        public static bool HasParameter( Animator animator, int paramNameHash, AnimatorControllerParameterType type ) {
            foreach( var param in animator.parameters ) {
                if( param.nameHash == paramNameHash && param.type == type ) {
                    return true;
                }
            }
            return false;
        }

        #region --------------------------------------------------- SPEED
        private const float BASE_SPEED = 4f;
        /// <summary>
        /// This is the reciprocal of BASE_SPEED, which turns the scale into a multiplication. The
        /// base speed of 4 maps to 1, and a speed of 8 maps to 2.
        /// </summary>
        private const float BASE_SPEED_INVERSE = 0.25f;

        public static float GetMovementSpeedScale( float speed ) {
            return speed * BASE_SPEED_INVERSE;
        }

        /// <summary>
        /// Derives speed as distance over time: 6 units in 3 seconds gives speed 2 and a scale of
        /// 0.5. A time of zero gives an infinite or NaN float rather than an exception.
        /// </summary>
        public static float GetMovementSpeedScale( float distance, float time ) {
            var newSpeed = distance / time;
            return GetMovementSpeedScale( newSpeed );
        }

        /// <summary>
        /// Writes the computed scale straight into the animator's MovementSpeedScale float
        /// parameter.
        /// </summary>
        public static void SetMovementSpeedScale( Animator animator, float distance, float time ) {
            animator.SetFloat( MOVEMENT_SPEED_SCALE, GetMovementSpeedScale( distance, time ) );
        }

        public static void SetMovementSpeedScale( Animator animator, float speed ) {
            animator.SetFloat( MOVEMENT_SPEED_SCALE, GetMovementSpeedScale( speed ) );
        }
        #endregion -------------------------------------------------
    }
}
