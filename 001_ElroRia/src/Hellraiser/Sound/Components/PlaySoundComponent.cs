/*
 * Plays an AudioSourceVO through SoundManager, either on Start or when a named animation event
 * fires. To listen for an event, it adds a keyframe with that name and time to the first ActorSMB
 * on the child Animator whose ActionState matches, then subscribes to that behaviour's callback.
 * OnAnimEvent plays only for the stored name. Disabling or destroying the component stops the clip
 * if it may still be sounding, and destroying it also unsubscribes from every ActorSMB.
 */
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Sound.VOs;
using UnityEngine;
using ElroRia.Hellraiser.Actors.AnimationHandling.StateMachineBehaviours;
using ElroRia.Hellraiser.Actors.AnimationHandling.Enums;

namespace ElroRia.Hellraiser.Sound.Components
{
	public class PlaySoundComponent : MonoBehaviour
	{
		[SerializeField]
		private AudioSourceVO audioSourceVO;

		[SerializeField]
		private bool isAutoPlay = true;

		public bool IsAutoPlay {
			get {
				return isAutoPlay;
			}
			set {
				isAutoPlay = value;
			}
		}

        public AudioSourceVO AudioVO {
            get { return audioSourceVO; }
            set { audioSourceVO = value; }
        }
		
		private float timeStartToPlay;
		private Animator animator;
		private EAnimState animState;
		private string listeningEventName;
		private float triggerTime;
		private bool useOnEnable;

		public void Start()
		{
			if (isAutoPlay)
			{
				Play();
			}
		}

		public void Play()
		{
			if (audioSourceVO == null) return;

            if (audioSourceVO.Clip != null)
            {
                // This start time feeds StopSound's check of whether the sound may still be
                // playing.
                timeStartToPlay = Time.time;
                SoundManager.Instance.PlaySound(audioSourceVO);
            }
		}

		private void StopSound()
		{
			// Stops only within the delay plus the longer of clip length and Duration. With Delay
			// 0.5, a 2 s clip and Duration 3, it stops only if fewer than 3.5 s have passed since
			// Play.
			if (audioSourceVO != null && audioSourceVO.Clip != null && Time.time - timeStartToPlay < audioSourceVO.Delay + Mathf.Max(audioSourceVO.Clip.length, audioSourceVO.Duration) && SoundManager.Instance != null)
			{
				SoundManager.Instance.Stop(audioSourceVO.Clip);
			}
		}

		/// <summary>
		/// Only one listened event is kept, so a second call replaces the name, state and time.
		/// </summary>
		public void AddActorEventListening(EAnimState pAnimState, string pEventNameToAdd, float pTime = 0f, bool pUseOnEnable = false)
		{
			listeningEventName = pEventNameToAdd;
			animState = pAnimState;
			triggerTime = pTime;
			useOnEnable = pUseOnEnable;
			AddCallbackInStateMachineBehaviour();
		}

		private void AddCallbackInStateMachineBehaviour()
		{
			if (animator == null)
				animator = gameObject.GetComponentInChildren<Animator>();
			if (animator != null)
			{
				ActorSMB[] actorSMBs = animator.GetBehaviours<ActorSMB>();
				
				for(int i = 0; i < actorSMBs.Length; ++i)
				{
					
					if(actorSMBs[i].ActionState == animState)
					{
						
						KeyFrame keyFrame = new KeyFrame();
						keyFrame.name = listeningEventName;
						keyFrame.time = triggerTime;
						
						bool foundEvent = false;
						for(int j = 0; j < actorSMBs[i].keyframes.Count; ++j)
						{
							// If a keyframe with this name already exists, neither a keyframe nor
							// the callback is added.
							if(listeningEventName.Equals(actorSMBs[i].keyframes[j].name))
							{
								foundEvent = true;
								break;
							}
						}
						
						if(foundEvent == false)
						{
							actorSMBs[i].keyframes.Add(keyFrame);
							actorSMBs[i].OnAnimEventCallback += OnAnimEvent;
						}
						
						// Only the first behaviour with the matching state is used.
						break;
						
					}
				}
				
			}
		}

		private void OnAnimEvent(string pEventName)
		{
			if(listeningEventName.Equals(pEventName))
			{
				Play();
			}
		}

		private void OnDestroy()
		{
			StopSound();

			// Unregister events callback
			if (animator != null)
			{	
				ActorSMB[] actorSMBs = animator.GetBehaviours<ActorSMB>();
					for(int i = 0; i < actorSMBs.Length; ++i)
					{
						actorSMBs[i].OnAnimEventCallback -= OnAnimEvent;
					}
			}
		}

		private void OnEnable()
		{
			// Registers again on enable only when this was requested and an event name has been
			// set.
			if(useOnEnable == true && string.IsNullOrEmpty(listeningEventName) == false) 
			{
				AddCallbackInStateMachineBehaviour();
			}
		}

		private void OnDisable()
		{
			StopSound();
		}
	}
}
