/*
 * Drives one combat actor's Animator and DOTween movement. It sets animator triggers for moving,
 * dying, stunning, getting hit, winning and reviving, tweens the parent object between wave
 * positions, targets and a remembered combat start position, and fades the actor's renderers out
 * and back in as a corpse. Unity calls Awake first, which caches the Animator and child renderers;
 * Init must then supply the combat data before ActorType is set, because its setter reads it;
 * Start then flattens the parent and subscribes to every ActorSMB on the Animator. Those
 * behaviours report state entry, exit and animation events back here: exits fire per-state
 * listeners and events go to the AnimEventConverter. Tweened moves keep their completion callback
 * in a field and clear it before invoking it, and every tween is added to the Combat tween group
 * while it runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;
using ElroRia.Hellraiser.Actors.AnimationHandling.StateMachineBehaviours;
using ElroRia.Hellraiser.Actors.Common;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.SimpleLogger;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.Controllers
{
	/// <summary>
	/// Lives on the object that carries the Animator. Movement tweens move Parent, the actor's top
	/// object passed to Init, while facing rotations and flips change this component's own
	/// transform.
	/// </summary>
	public class ActorAnimController : MonoBehaviour
	{
		#region Fields
		/// <summary>
		/// Assigned in Init from the actor object; CurrentPosition and every tweened or teleported
		/// move act on it, so it is null until Init has run.
		/// </summary>
		private Transform actorTopObject;
		private Animator anim;
		/// <summary>
		/// Read once in Awake. Moves only set the movement speed scale when the controller actually
		/// defines this float parameter.
		/// </summary>
		private bool hasMovementScalingParam;

		// Signals
		public Signal<string> AnimEventOccured = new Signal<string>();
		/// <summary>
		/// Receives the new local z scale after each Flip and after the Enemy branch of ActorType
		/// mirrors the actor, so listeners can follow the facing.
		/// </summary>
		public Action<float> ActionFlip;

		// End State Listener
		private Dictionary< string, List< Action > > _endStateListeners = new Dictionary< string, List< Action > >();
		/// <summary>
		/// Completion callback shared by MoveToNextWavePosition and MoveToWinPosition. Both use
		/// moveToNextPointTweener, which MoveBack and AnimateBack also use, so starting any of
		/// these first completes whichever of them is running.
		/// </summary>
		private Action finishedCallback;
		/// <summary>
		/// Completion callback shared by MoveBack and AnimateBack; TeleportBack clears it without
		/// calling it.
		/// </summary>
		private Action onMoveBackFinished;
		private Action onMoveOffsetFinished;
		private Action justMoveTweenerCallback;
		/// <summary>
		/// Invoked by the Death behaviour's timed callback that PlayDeathAnimation hooks up;
		/// OnDestroy nulls it so a destroyed actor does not report its death.
		/// </summary>
		private Action onDeathCallback;
		private Tweener moveOffsetTweener;
		private Tweener moveToNextPointTweener;
		private Tweener justMoveTweener;
		private Tweener reviveTweener;
		/// <summary>
		/// Set only in WaveMoveFinished to Parent's position at the end of a wave or win move.
		/// MoveBack, AnimateBack and TeleportBack return here, and CalculateMoveToPosition compares
		/// target x against it. It is Vector3.zero until the first wave move ends.
		/// </summary>
		private Vector3 combatStartPosition;
		/// <summary>
		/// Updated by OnEnterState from the state machine behaviours, and set directly for death
		/// and revive; stun and hit requests are gated on it.
		/// </summary>
		public EAnimState currentAnimState;

		private EActorType actorType;
		private ArtCombatData artCombatData;

		// Rotationen
		private Vector3 defaultCombatRotation;
		/// <summary>
		/// Local y angle to face while moving. The ActorType setter computes it as the starting y
		/// plus (hero) or minus (enemy) the combat data's MoveRotationAngle.
		/// </summary>
		private float moveRotationAngle;

		/// <summary>
		/// When true, the Hero branch of ActorType leaves the current rotation and scale untouched.
		/// </summary>
		private bool isPreview;
		/// <summary>
		/// Whether Start flattens this object's parent with Deflate.
		/// </summary>
		private bool deflate;
		private ShaderReferenceObject shaderReferences;
		private Renderer[] initialRenderers;
		private ActorMaterialEnumerable initialRendererMaterials;
		/// <summary>
		/// One value shared by all sprite renderers: HideCorpse overwrites it for each sprite, so
		/// ShowCorpse restores every sprite to the colour of the last one hidden.
		/// </summary>
		private Color spriteRendererColor;
		/// <summary>
		/// One slot per material over all initial renderers, sized in Awake; HideCorpse stores each
		/// material's colour at colorIndex + j and ShowCorpse reads the same index back.
		/// </summary>
		private Color[] renderersColor;
		private Color parentSpriteRendererColor;
		private Color parentRendererColor;
		/// <summary>
		/// Colour tweens of the running hide or show. Each call finishes and clears the previous
		/// ones, and the wait coroutines clear the list once the fade time has passed.
		/// </summary>
		private readonly List<Tweener> hideAndShowCorpseTweeners = new List<Tweener>();
		private ActorController actorController;
		/// <summary>
		/// Remembers that MoveBack flipped the actor, so OnMoveBackFinished flips it back exactly
		/// once.
		/// </summary>
		private bool wasFlippedOnMoveBack;
		/// <summary>
		/// Set by HideCorpse; until it is set ShowCorpse returns without doing anything.
		/// </summary>
		private bool wasHidden;
		#endregion

		#region Properties
		/// <summary>
		/// World position of Parent, not of this component's transform.
		/// </summary>
		public Vector3 CurrentPosition
		{
			get { return Parent.position; }
		}
		public Animator Anim
		{
			get { return anim; }
		}
		public Transform Parent
		{
			get { return actorTopObject; }
		}
		/// <summary>
		/// Write-only. It applies the combat facing relative to the current local rotation, so
		/// setting it twice adds the angle twice, and the Enemy branch negates z scale each time.
		/// Example: starting y 0 and CombatRotationAngle 30 gives a hero y 30 and an enemy y -30
		/// with z mirrored. Any type other than Hero or Enemy throws ArgumentException.
		/// </summary>
		public EActorType ActorType
		{
			set
			{
				var defaultRot =  transform.localRotation.eulerAngles;
				switch (value)
				{
					case EActorType.Hero:

						if (!isPreview)
						{
							var y = defaultRot.y + artCombatData.CombatRotationAngle;
							transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
							transform.localRotation = Quaternion.AngleAxis(y, Vector3.up);
						}

						moveRotationAngle = defaultRot.y + artCombatData.MoveRotationAngle;
						break;
					case EActorType.Enemy:
						var newY = defaultRot.y - artCombatData.CombatRotationAngle;
						transform.localScale = new Vector3(
							transform.localScale.x,
							transform.localScale.y,
							transform.localScale.z * -1);
						transform.localRotation = Quaternion.AngleAxis(newY, Vector3.up);

						moveRotationAngle = defaultRot.y - artCombatData.MoveRotationAngle;
						if (ActionFlip != null)
						{
							ActionFlip(transform.localScale.z);
						}
						break;
					default:
						throw new ArgumentException("Actor Type has to be 'Hero' or 'Enemy'", "value");
				}
				
				actorType = value;
				// Stored after the facing is applied; the end of every wave, back and animate-back
				// move restores this rotation.
				defaultCombatRotation = transform.localRotation.eulerAngles;
			}
		}
		private AnimEventConverter AnimEventConverter { get; set; }

		public Renderer[] InitialRenderers
		{
			get { return initialRenderers; }
		}

		public ActorMaterialEnumerable InitialRendererMaterials
		{
			get { return initialRendererMaterials; }
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Gathers the child renderers once; HideCorpse and ShowCorpse only fade these, so
		/// renderers added later are not faded.
		/// </summary>
		public void Awake()
		{
			this.anim = GetComponent<Animator>();
			this.hasMovementScalingParam = AnimationControllerConst.HasParameter(this.anim, AnimationControllerConst.MOVEMENT_SPEED_SCALE, AnimatorControllerParameterType.Float);
			this.currentAnimState = EAnimState.Idle;
			this.initialRenderers = this.gameObject.GetComponentsInChildren<Renderer>();
			this.initialRendererMaterials = new ActorMaterialEnumerable(this);

			// Counts every material of every renderer so renderersColor has a slot for each,
			// whatever the renderer type.
			var materialCount = 0;
			for (var i = 0; i < this.initialRenderers.Length; i++)
			{
				materialCount += this.initialRenderers[i].materials.Length;
			}
			this.renderersColor = new Color[materialCount];
		}

		/// <summary>
		/// The order matters: artCombatData and isPreview must be assigned before ActorType, whose
		/// setter reads both.
		/// </summary>
		public void Init(
			ActorController pActorController, 
			ArtCombatData combatData,
			AnimEventConverter animEventConverter,
			EActorType actorType,
			GameObject actorObject,
			bool pIsPreview = false, 
			bool pDeflate = true)
		{
			this.shaderReferences = ShaderReferenceObject.GetShaderReferences();
			this.actorController = pActorController;
			this.isPreview = pIsPreview;
			this.deflate = pDeflate;
			this.artCombatData = combatData;
			this.AnimEventConverter = animEventConverter;
			this.ActorType = actorType;
			this.actorTopObject = actorObject.transform;
		}
		
		/// <summary>
		/// Subscribes to the state machine behaviours once here; InitSmbs uses +=, so a second call
		/// would register every handler twice.
		/// </summary>
		public void Start()
		{
			if (this.deflate)
			{
				Deflate();
			}
			this.InitSmbs();	
		}

		/// <summary>
		/// The instance versions act on this object's transform parent, which need not be Parent.
		/// </summary>
		public void Inflate()
		{
			Inflate(this.gameObject.transform.parent);
		}
		public void Deflate()
		{
			Deflate(this.gameObject.transform.parent);
		}

		/// <summary>
		/// Replaces the whole local scale, so any other scaling on that transform is lost; Deflate
		/// likewise resets x and y to 1.
		/// </summary>
		public static void Inflate(Transform transform)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
		public static void Deflate(Transform transform)
		{
			// Z um 50% Abflachen.
			transform.localScale = new Vector3(1f, 1f, 0.5f);
		}

		/// <summary>
		/// Clears all four callback slots on every ActorSMB so no animator callback reaches this
		/// destroyed component, drops the death callback, then invokes the pending wave, move-back
		/// and move-offset callbacks so callers waiting on them continue.
		/// </summary>
		private void OnDestroy()
		{
			var behaviours = this.anim.GetBehaviours<ActorSMB>();
			for (int i = 0; i < behaviours.Length; i++)
			{
				behaviours[i].OnEnterStateCallback = null;
				behaviours[i].OnTimeStateCallback = null;
				behaviours[i].OnExitStateCallback = null;
				behaviours[i].OnAnimEventCallback = null;
			}
			this.onDeathCallback = null;
			if (this.finishedCallback != null)
			{
				this.finishedCallback();
			}
			if (this.onMoveBackFinished != null)
			{
				this.onMoveBackFinished();
			}
			if (this.onMoveOffsetFinished != null)
			{
				this.onMoveOffsetFinished();
			}
		}

		private void InitSmbs()
		{
			var behaviours = this.anim.GetBehaviours<ActorSMB>();
			for (int i = 0; i < behaviours.Length; i++)
			{
				ActorSMB behaviour = behaviours[i];
				behaviour.OnEnterStateCallback += this.OnEnterState;
				behaviour.OnExitStateCallback += this.OnExitState;
				behaviours[i].OnAnimEventCallback += this.OnAnimEventPrecise;
			}
		}

		/// <summary>
		/// The key is matched against exiting states with AnimatorStateInfo.IsName. The same
		/// callback may be added more than once and then runs once per entry.
		/// </summary>
		public void AddEndStateListeners( string stateName, Action callback )
		{
			if( !_endStateListeners.ContainsKey( stateName ) )
			{
				_endStateListeners[ stateName ] = new List< Action >();
			}
			_endStateListeners[ stateName ].Add( callback );
		}

		/// <summary>
		/// Removes every occurrence of the callback from every state's list: the inner loop runs
		/// once per original entry and each pass removes at most one copy. Emptied lists stay in
		/// the dictionary.
		/// </summary>
		public void RemoveEndStateListener( Action callback )
		{
			foreach( string key in _endStateListeners.Keys )
			{
				for( int i = _endStateListeners[ key ].Count - 1; i >= 0; i-- )
				{
					if( _endStateListeners[ key ].Contains( callback ) )
					{
						_endStateListeners[ key ].Remove( callback );
					}
				}
			}
		}

		/// <summary>
		/// Any entered ActorSMB state overwrites currentAnimState, including values that
		/// PlayDeathAnimation or PlayReviveAnimation set directly.
		/// </summary>
		private void OnEnterState(AnimatorStateInfo stateInfo, EAnimState animState)
		{
			this.currentAnimState = animState;
        }
        
		/// <summary>
		/// Listeners for each name matching the exiting state run from last to first and stay
		/// registered, so they fire on every exit until removed. Adding a listener under a new
		/// state name from inside one would modify the dictionary while its keys are being
		/// enumerated.
		/// </summary>
		private void OnExitState(AnimatorStateInfo stateInfo, EAnimState animState)
		{
			foreach( string stateName in _endStateListeners.Keys )
			{
				if( stateInfo.IsName( stateName ) )
				{
					for( int i = _endStateListeners[ stateName ].Count - 1 ; i >= 0 ; i-- )
					{
						_endStateListeners[ stateName ][ i ]();
					}
				}
			}
		}
		
		#region Movement
		/// <summary>
		/// Always a 2-second linear move, whatever the distance; the speed scale is derived from
		/// the distance and that duration. A dead actor still slides to the destination but gets no
		/// Move trigger. FinishTweener completes a running move first, which fires its own
		/// completion callback before this one is stored.
		/// </summary>
		public void MoveToNextWavePosition(Vector3 destination, Action finished)
		{
			FinishTweener( this.moveToNextPointTweener );
			this.finishedCallback = finished;

			if (actorController.IsAlive)
			{
				this.anim.SetTrigger(AnimationControllerConst.MOVE);
				if (this.hasMovementScalingParam)
				{
					float distance = Vector3.Distance(this.Parent.position, destination);
					const int movementSpeed = 2;
					AnimationControllerConst.SetMovementSpeedScale(this.anim, distance, movementSpeed);
				}
			}

			// Turns to the move angle for the trip; WaveMoveFinished restores the combat rotation.
			this.transform.localRotation = Quaternion.AngleAxis(moveRotationAngle, Vector3.up);
			this.moveToNextPointTweener = this.Parent
				.DOMove(destination, 2)
				.SetEase(Ease.Linear)
				.OnComplete(this.WaveMoveFinished);
			this.moveToNextPointTweener.Add(ETweenGroup.Combat);
		}
		
		/// <summary>
		/// Moves at 2 units per second: a distance of 6 gives a 3-second tween. The distance is
		/// measured from this transform while Parent is what moves. It ends in WaveMoveFinished
		/// too, so the win position becomes the new combat start position.
		/// </summary>
		public void MoveToWinPosition(Vector3 destination, Action finished, bool pIsAlive)
		{
			this.FinishTweener( this.moveToNextPointTweener );
			this.finishedCallback = finished;
			
			float distance = Vector3.Distance(transform.position, destination);
			float duration = distance / 2f;
			if (pIsAlive)
			{
				// Drops any pending stun and, if the actor is stunned, frees it, so the Move
				// trigger is not held back by the stun state.
				this.anim.ResetTrigger(AnimationControllerConst.STUNNED);
				if (this.currentAnimState == EAnimState.Stun)
				{
					this.anim.SetTrigger(AnimationControllerConst.FREE_WILLIED);
				}
				this.anim.SetTrigger(AnimationControllerConst.MOVE);
				if (this.hasMovementScalingParam)
				{
					AnimationControllerConst.SetMovementSpeedScale(this.anim, distance, duration);
				}
			}

			this.transform.localRotation = Quaternion.AngleAxis(moveRotationAngle, Vector3.up);
			this.moveToNextPointTweener = this.Parent
				.DOMove(destination, duration)
				.SetEase(Ease.Linear)
				.OnComplete(this.WaveMoveFinished);
			this.moveToNextPointTweener.Add(ETweenGroup.Combat);
		}

		/// <summary>
		/// The only place combatStartPosition is recorded. The callback field is cleared before the
		/// call so the callback can itself start a new move.
		/// </summary>
		private void WaveMoveFinished()
		{
			this.moveToNextPointTweener.Remove(ETweenGroup.Combat);
			this.moveToNextPointTweener = null;
			this.transform.localRotation = Quaternion.Euler(this.defaultCombatRotation); 
			combatStartPosition = CurrentPosition;
			if (this.actorController.IsAlive)
			{
				this.anim.SetTrigger(AnimationControllerConst.STOP_MOVE);
			}
			
			if (this.finishedCallback != null)
			{
				Action callback = this.finishedCallback;
				this.finishedCallback = null;
				callback();
			}
		}
		
		/// <summary>
		/// Only rotates and tweens Parent, with no animator trigger; a null curve means linear
		/// easing. The rotation stays at the move angle when the tween ends, while MoveBack and
		/// AnimateBack reset it when they finish.
		/// </summary>
		public void JustMoveToTarget(Vector3 targetPosition, Vector3 leapOffset, float moveToTargetDuration, Action targetReached, AnimationCurve moveInterpolationCurve)
		{
			FinishTweener( this.justMoveTweener );
			
			justMoveTweenerCallback = targetReached;
			transform.localRotation = Quaternion.AngleAxis(moveRotationAngle, Vector3.up);
			if (moveInterpolationCurve == null)
			{
				justMoveTweener = this.Parent
					.DOMove(CalculateMoveToPosition(targetPosition, leapOffset), moveToTargetDuration)
					.SetEase(Ease.Linear)
					.OnComplete(OnJustMoveToTargetFinished);
			}
			else
			{
				justMoveTweener = Parent
	              .DOMove(CalculateMoveToPosition(targetPosition, leapOffset), moveToTargetDuration)
	              .SetEase(moveInterpolationCurve)
	              .OnComplete(OnJustMoveToTargetFinished);
			}
            justMoveTweener.Add(ETweenGroup.Combat);
		}

		private void OnJustMoveToTargetFinished()
		{
			this.justMoveTweener.Remove(ETweenGroup.Combat);
			if (justMoveTweenerCallback != null)
			{
				Action callback = justMoveTweenerCallback;
				justMoveTweenerCallback = null;
				callback();
			}
		}

		/// <summary>
		/// Places Parent immediately and calls targetReached synchronously; no tween, rotation or
		/// trigger is involved.
		/// </summary>
		public void JustTeleportToTarget(Vector3 targetPosition, Vector3 leapOffset, TweenCallback targetReached)
		{
			Parent.position = CalculateMoveToPosition(targetPosition, leapOffset);
			targetReached();
		}

		/// <summary>
		/// Subtracts the leap offset, mirrored on x depending on which side of the combat start
		/// position the target lies. Example: start x 0, offset (1,0,0): a target at x 5 gives 4, a
		/// target at x -5 gives -4, so the actor stops one unit short from its own side. At equal x
		/// only enemies mirror. The y and z parts are always subtracted unchanged.
		/// </summary>
		private Vector3 CalculateMoveToPosition(Vector3 targetPosition, Vector3 leapOffset)
		{
			Vector3 addedOffset = leapOffset;
			if (targetPosition.x < combatStartPosition.x)
			{
				addedOffset.x = -leapOffset.x;
			}
			else if (targetPosition.x == combatStartPosition.x && this.actorType == EActorType.Enemy)
			{
				addedOffset.x = -leapOffset.x;
			}
			return targetPosition - addedOffset;
		}

		/// <summary>
		/// Fires DASH_BACK and optionally flips the actor for the trip; the flip is undone in
		/// OnMoveBackFinished.
		/// </summary>
		public void MoveBack(float moveBackDuration, Action finishCallback, bool pWillFlip)
		{
			FinishTweener( this.moveToNextPointTweener );
			this.onMoveBackFinished = finishCallback;
			this.anim.SetTrigger(AnimationControllerConst.DASH_BACK);
			if (pWillFlip)
			{
				this.Flip();
			}
			wasFlippedOnMoveBack = pWillFlip;
			this.moveToNextPointTweener = this.Parent.DOMove(this.combatStartPosition, moveBackDuration).SetEase(Ease.Linear).OnComplete(this.OnMoveBackFinished);
			this.moveToNextPointTweener.Add(ETweenGroup.Combat);
		}

		/// <summary>
		/// With no callback stored it logs and returns before the flip back, the TO_IDLE trigger
		/// and the rotation reset.
		/// </summary>
		private void OnMoveBackFinished()
		{
			this.moveToNextPointTweener.Remove(ETweenGroup.Combat);
			this.moveToNextPointTweener = null;

			if (this.onMoveBackFinished == null)
			{
				LoggerUtil.LogError(LoggerTags.Animation, "Cannot finish move back, because callbakck is NULL!");
				return;
			}

			if (wasFlippedOnMoveBack)
			{
				this.Flip();
			}
			wasFlippedOnMoveBack = false;
			this.anim.SetTrigger(AnimationControllerConst.TO_IDLE);
			this.transform.localRotation = Quaternion.Euler(defaultCombatRotation);

            if (this.onMoveBackFinished != null)
            {
                Action callback = this.onMoveBackFinished;
                this.onMoveBackFinished = null;
                callback();
            }
		}

		/// <summary>
		/// Discards any pending move-back callback without calling it, then places Parent and calls
		/// finishCallback synchronously; no trigger or rotation change.
		/// </summary>
		public void TeleportBack(Action finishCallback)
		{
			this.onMoveBackFinished = null;
			Parent.position = this.combatStartPosition;
			finishCallback();
		}
		
		/// <summary>
		/// Like MoveBack but with no trigger and no flip, eased by the given curve; completion
		/// restores idle and the combat rotation.
		/// </summary>
		public void AnimateBack(float moveBackDuration, AnimationCurve interpolationCurve, Action finishCallback)
		{
			FinishTweener( this.moveToNextPointTweener );
			this.onMoveBackFinished = finishCallback;
			this.moveToNextPointTweener = this.Parent
				.DOMove(this.combatStartPosition, moveBackDuration)
				.SetEase(interpolationCurve)
				.OnComplete(this.OnAnimateBackFinished);
            this.moveToNextPointTweener.Add(ETweenGroup.Combat);
		}

		private void OnAnimateBackFinished()
		{
            this.moveToNextPointTweener.Remove(ETweenGroup.Combat);
            this.moveToNextPointTweener = null;

            if (this.onMoveBackFinished == null)
            {
                LoggerUtil.LogError(LoggerTags.Animation, "Cannot animate move back, because callbakck is NULL!");
                return;
            }

            this.anim.SetTrigger(AnimationControllerConst.TO_IDLE);
            this.transform.localRotation = Quaternion.Euler(defaultCombatRotation);

            if (this.onMoveBackFinished != null)
            {
                Action callback = this.onMoveBackFinished;
                this.onMoveBackFinished = null;
                callback();
            }
		}

		/// <summary>
		/// A move relative to Parent's current position, with its own tweener and callback, so it
		/// does not complete a running wave or back move. Example: Parent at x 3, start x 0, offset
		/// (-1,0,0): x is not below the start, so the target x is 3 - (-1) = 4.
		/// </summary>
		public void MoveOffset(float moveDuration, Vector3 offset, AnimationCurve interpolationCurve, Action finishCallback)
		{
			FinishTweener( this.moveOffsetTweener );
			this.onMoveOffsetFinished = finishCallback;

			var moveOffset = CalculateMoveToPosition(Parent.transform.position, offset);
			
			this.moveOffsetTweener = this.Parent
	            .DOMove(moveOffset, moveDuration)
	            .SetEase(interpolationCurve)
	            .OnComplete(this.OnMoveOffsetFinished);
            this.moveOffsetTweener.Add(ETweenGroup.Combat);
		}

		/// <summary>
		/// A missing callback is only logged; the tween itself has already been released above.
		/// </summary>
		private void OnMoveOffsetFinished()
		{
			this.moveOffsetTweener.Remove(ETweenGroup.Combat);
            this.moveOffsetTweener = null;

            if (this.onMoveOffsetFinished == null)
            {
                LoggerUtil.LogError(LoggerTags.Animation, "Cannot finish move offset, because callbakck is NULL!");
                return;
            }

            Action callback = this.onMoveOffsetFinished;
            this.onMoveOffsetFinished = null;
            callback();
		}
		#endregion

		/// <summary>
		/// Complete(true) jumps the tween to its end and fires its OnComplete, so the matching
		/// completion handler and its stored callback run now, before the caller stores a new
		/// callback.
		/// </summary>
		private void FinishTweener(Tweener tween)
		{
			if( tween != null )
            {
                tween.Remove(ETweenGroup.Combat);
                tween.Complete(true);
                tween = null;
            }
        }

        #region COMBAT
        /// <summary>
        /// The context menu entry lets the flip be run from the Inspector.
        /// </summary>
        [ContextMenu("Flip Test")]
		private void Flip()
		{
			ActorAnimController.Flip(this.anim.transform);
			if (this.ActionFlip != null)
			{
				this.ActionFlip(transform.localScale.z);
			}
		}
		/// <summary>
		/// Negates z scale; applying it twice restores the original facing.
		/// </summary>
		public static void Flip(Transform transform)
		{
			Vector3 newLocalScale = transform.localScale;
			newLocalScale.z *= -1;
			transform.localScale = newLocalScale;
		}

		/// <summary>
		/// Sets Reviving directly, tweens Parent's world y to 0 over half a second, then fires
		/// REVIVED.
		/// </summary>
		public void PlayReviveAnimation()
		{
			this.currentAnimState = EAnimState.Reviving;
			this.reviveTweener = this.Parent.DOMoveY(0, 0.5f).OnComplete(this.OnReviveTweenComplete);
            this.reviveTweener.Add(ETweenGroup.Combat);
		}

		private void OnReviveTweenComplete()
		{
			this.reviveTweener.Remove(ETweenGroup.Combat);
			this.anim.SetTrigger(AnimationControllerConst.REVIVED);
		}

		/// <summary>
		/// Clears pending stun and release triggers and resets animator speed to 1 so death plays
		/// at normal speed. The Death behaviour's timed callback marks the actor Dead, unhooks
		/// itself by assigning null, which also drops any other handler on that slot, and then
		/// calls the death callback. Without a Death behaviour the callback never runs and the
		/// state stays Death.
		/// </summary>
		public void PlayDeathAnimation(Action callback)
		{
			this.anim.ResetTrigger(AnimationControllerConst.STUNNED);
			this.anim.ResetTrigger(AnimationControllerConst.FREE_WILLIED);
			this.anim.speed = 1f;
			this.onDeathCallback = callback;
			this.currentAnimState = EAnimState.Death;
			ActorSMB deathSMB = this.GetActorSMB(EAnimState.Death);
			if (deathSMB != null)
            {
                deathSMB.OnTimeStateCallback += (a, b) =>
                {
                    this.currentAnimState = EAnimState.Dead;

                    deathSMB.OnTimeStateCallback = null;
                    if (this.onDeathCallback != null)
                    {
                        this.onDeathCallback();
                    }
                };
            }
			// Fired after the handler is attached so the handler is in place before the death
			// state can report its time.
			this.anim.SetTrigger(AnimationControllerConst.DYING);
		}
		
		/// <summary>
		/// Ignored while the actor is already stunned, dying or dead. FREE_WILLIED is reset first
		/// so a pending release does not cancel the new stun.
		/// </summary>
		public void PlayStunAnimation()
		{
			if(currentAnimState == EAnimState.Stun || currentAnimState == EAnimState.Dead || currentAnimState == EAnimState.Death)
				return;
			
			this.anim.ResetTrigger(AnimationControllerConst.FREE_WILLIED);
			this.anim.SetTrigger(AnimationControllerConst.STUNNED);
		}

		public void EndStun()
		{
			this.anim.ResetTrigger(AnimationControllerConst.STUNNED);
			this.anim.SetTrigger(AnimationControllerConst.FREE_WILLIED);
		}

		public void PlayFrozenAnimation()
        {
        }

		public void EndFrozen()
        {
		}

		/// <summary>
		/// Nothing happens, and finishAction is not called, while the actor is already being hit or
		/// is stunned. Without a GotHit behaviour the trigger still fires but finishAction never
		/// runs.
		/// </summary>
		public void PlayHitAnimation( Action finishAction )
		{
			if (this.currentAnimState != EAnimState.GotHit && this.currentAnimState != EAnimState.Stun)
			{
				ActorSMB gothitActorSmb = GetActorSMB(EAnimState.GotHit);
				if (gothitActorSmb != null)
				{
					gothitActorSmb.OnExitStateCallback += (AnimatorStateInfo _, EAnimState _2) =>
					{
						// Assigning null makes this one-shot. OnExitState is hooked again right
						// after, so end-state listeners for this state keep firing.
						gothitActorSmb.OnExitStateCallback = null;
						gothitActorSmb.OnExitStateCallback += this.OnExitState;
						if (finishAction != null)
						{
							finishAction();
						}
					};
				}
				this.anim.SetTrigger(AnimationControllerConst.GOT_HIT);
			}
		}

		/// <summary>
		/// The win rotation is an absolute angle around up, replacing the combat facing rather than
		/// adding to it. finished runs when the Win state exits; without a Win behaviour it never
		/// runs.
		/// </summary>
		public void PlayWinAnimation(Action finished, bool applyCombatWinRotation)
		{
			if (applyCombatWinRotation)
			{
				transform.localRotation = Quaternion.AngleAxis(this.artCombatData.WinRotationAngle, Vector3.up);	
			}
			
			
			ActorSMB winActorSmb = GetActorSMB(EAnimState.Win);
			if (winActorSmb != null)
			{
				winActorSmb.OnExitStateCallback += (AnimatorStateInfo _, EAnimState _2) =>
				{
					// Same as for the hit handler: one-shot, with OnExitState hooked again.
					winActorSmb.OnExitStateCallback = null;
					winActorSmb.OnExitStateCallback += this.OnExitState;
					if (finished != null)
					{
						finished();
					}
				};
			}
			this.anim.SetTrigger(AnimationControllerConst.WINNING);
		}

		/// <summary>
		/// Returns the first behaviour whose ActionState matches, or null; it scans the Animator's
		/// behaviours on every call.
		/// </summary>
		public ActorSMB GetActorSMB(EAnimState actionType)
		{
			var behaviours = this.anim.GetBehaviours<ActorSMB>();
			foreach (var behaviour in behaviours)
			{
				if (actionType == behaviour.ActionState)
				{
					return behaviour;
				}
			}
			return null;
		}

		public bool IsInAnimState(EAnimState animState)
		{
			return this.currentAnimState == animState;
		}

		/// <summary>
		/// Subscribed to every ActorSMB in InitSmbs; forwards to the converter's ProcessEvent.
		/// </summary>
		public void OnAnimEventPrecise(string eventTag)
		{
			this.AnimEventConverter.ProcessEvent(eventTag);
		}

		/// <summary>
		/// Not subscribed here; its single string parameter matches a method an animation clip
		/// event can call by name. It forwards to ProcessClipEvents.
		/// </summary>
		public void OnAnimEvent(string eventTag)
		{
			this.AnimEventConverter.ProcessClipEvents(eventTag);
		}

		#endregion
		
		#region CorpseHidenShowing
		/// <summary>
		/// First finishes any running hide or show so the colours it captures are final, then fades
		/// everything over one second.
		/// </summary>
		public void HideCorpse()
		{
			for (int i = 0; i < this.hideAndShowCorpseTweeners.Count; i++)
			{
				FinishTweener(this.hideAndShowCorpseTweeners[i]);
			}
			this.hideAndShowCorpseTweeners.Clear();
			
			const float duration = 1.0f;
			var effectsManager = this.actorTopObject.GetComponent<EffectsManagerComponent>();
			if (effectsManager)
			{
				effectsManager.DisablePassiveEffects(true, false);
			}
			var colorIndex = 0;
			for (int i = 0; i < this.initialRenderers.Length; i++)
			{
				var renderer = this.initialRenderers[i];
				
				var particleSystemRenderer = renderer as ParticleSystemRenderer;
				if (particleSystemRenderer)
				{
					var particleSystem = particleSystemRenderer.GetComponent<ParticleSystem>();
					// Stopping with true also stops child particle systems; ShowCorpse plays them
					// again.
					particleSystem.Stop(true);
				}
				else
				{
					var spriteRenderer = renderer as SpriteRenderer;
					if (spriteRenderer)
					{
						this.spriteRendererColor = spriteRenderer.color;

						var tweener = spriteRenderer.DOColor(new Color(0, 0, 0, 0), duration);
						this.hideAndShowCorpseTweeners.Add(tweener);
					}
					else
					{
						var materials = renderer.materials;
						for (int j = 0; j < materials.Length; j++)
						{
							// The character shader is swapped for the fade shader before the alpha
							// tween; ShowCorpse swaps it back.
							if (materials[j].shader == this.shaderReferences.CharacterShader)
							{
								materials[j].shader = this.shaderReferences.CharacterFadeShader;
							}
							if (materials[j].HasProperty("_Color"))
							{
								this.renderersColor[colorIndex + j] = materials[j].GetColor("_Color");
								Color materialColor = materials[j].GetColor("_Color");
								materialColor.a = 0;
								var tweener = materials[j].DOColor(materialColor, duration);
								this.hideAndShowCorpseTweeners.Add(tweener);
							}
						}
						// Hide and show advance colorIndex in the same way, so each saved colour
						// is read back for the same material.
						colorIndex += materials.Length;
					}
				}
			}

			// The shadow under Parent is faded as well, keeping its colour in a field of its own.
			if (this.Parent)
			{
				ShadowComponent shadow = this.Parent.GetComponentInChildren<ShadowComponent>();
				Renderer renderer = shadow.GetComponent<Renderer>();
				var shadowSpriteRenderer = renderer as SpriteRenderer;
				if (shadowSpriteRenderer)
				{
					this.parentSpriteRendererColor = shadowSpriteRenderer.color;
					var tweener = shadowSpriteRenderer.DOColor(new Color(0, 0, 0, 0), duration);
					this.hideAndShowCorpseTweeners.Add(tweener);
				}
				else if (renderer.material.HasProperty("_Color"))
				{
					this.parentRendererColor = renderer.material.GetColor("_Color");
					var tweener = renderer.material.DOColor(new Color(0, 0, 0, 0), duration);
					this.hideAndShowCorpseTweeners.Add(tweener);
				}
			}

			for (int i = 0; i < this.hideAndShowCorpseTweeners.Count; i++)
			{
				this.hideAndShowCorpseTweeners[i].Add(ETweenGroup.Combat);
			}
			this.wasHidden = true;
			// The coroutine waits the same duration before releasing the tweens.
			StartCoroutine(this.WaitForHideComplete(duration));
		}

		/// <summary>
		/// Restores the colours saved by the last HideCorpse over 0.2 seconds.
		/// </summary>
		public void ShowCorpse()
		{
			if (!this.wasHidden) return;
			
			for (int i = 0; i < this.hideAndShowCorpseTweeners.Count; i++)
			{
				FinishTweener(this.hideAndShowCorpseTweeners[i]);
			}
			this.hideAndShowCorpseTweeners.Clear();
			var duration = 0.2f;
			var effectsManager = this.actorTopObject.GetComponent<EffectsManagerComponent>();
			if (effectsManager)
			{
				effectsManager.EnablePassiveEffects();
			}
			var colorIndex = 0;
			for (int i = 0; i < this.initialRenderers.Length; i++)
			{
				var renderer = this.initialRenderers[i];
				
				var particleSystemRenderer = renderer as ParticleSystemRenderer;
				if (particleSystemRenderer)
				{
					var particleSystem = particleSystemRenderer.GetComponent<ParticleSystem>();
					particleSystem.Play(true);
				}
				else
				{
					var spriteRenderer = renderer as SpriteRenderer;
					if (spriteRenderer)
					{
						var tweener = spriteRenderer.DOColor(this.spriteRendererColor, duration);
						this.hideAndShowCorpseTweeners.Add(tweener);
					}
					else
					{
						var materials = renderer.materials;
						for (int j = 0; j < materials.Length; j++)
						{
							if (materials[j].shader == this.shaderReferences.CharacterFadeShader)
							{
								materials[j].shader = this.shaderReferences.CharacterShader;
							}
							if (materials[j].HasProperty("_Color"))
							{
								var tweener = materials[j].DOColor(this.renderersColor[colorIndex + j], duration);
								this.hideAndShowCorpseTweeners.Add(tweener);
							}
						}
						colorIndex += materials.Length;
					}
				}
			}
			if (this.Parent)
			{
				ShadowComponent shadow = this.Parent.GetComponentInChildren<ShadowComponent>();
				Renderer renderer = shadow.GetComponent<Renderer>();
				var shadowSpriteRenderer = renderer as SpriteRenderer;
				if (shadowSpriteRenderer)
				{
					var tweener = shadowSpriteRenderer.DOColor(this.parentSpriteRendererColor, duration);
					this.hideAndShowCorpseTweeners.Add(tweener);
				}
				else if (renderer.material.HasProperty("_Color"))
				{
					var tweener = renderer.material.DOColor(this.parentRendererColor, duration);
					this.hideAndShowCorpseTweeners.Add(tweener);
				}
			}
			StartCoroutine(this.WaitForShowComplete(duration));
		}

		/// <summary>
		/// Queries the renderers afresh instead of using initialRenderers, and sets the render
		/// queue on each renderer's material.
		/// </summary>
		public void UpdateRenderQueue(int value)
		{
			Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();

			foreach (Renderer rendererItr in renderers)
			{
				if (rendererItr is SpriteRenderer)
				{
					((SpriteRenderer) rendererItr).material.renderQueue = value;
				}
				else
				{
					rendererItr.material.renderQueue = value;
				}
			}
		}
		
		/// <summary>
		/// After the fade time the tweens are removed from the Combat group and forgotten before
		/// the completion hook runs.
		/// </summary>
		private IEnumerator WaitForHideComplete(float duration)
        {
            yield return new WaitForSeconds(duration);
            for (int i = 0; i < this.hideAndShowCorpseTweeners.Count; i++)
            {
                this.hideAndShowCorpseTweeners[i].Remove(ETweenGroup.Combat);
            }
            this.hideAndShowCorpseTweeners.Clear();
            this.OnHideCorpseComplete();
		}

		private IEnumerator WaitForShowComplete(float duration)
        {
            yield return new WaitForSeconds(duration);
            for (int i = 0; i < this.hideAndShowCorpseTweeners.Count; i++)
            {
                this.hideAndShowCorpseTweeners[i].Remove(ETweenGroup.Combat);
            }
            this.hideAndShowCorpseTweeners.Clear();
		}

		private void OnHideCorpseComplete()
        {
		}
		#endregion
		#endregion
	}
}
