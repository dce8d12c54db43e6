/*
 * Plays a UI sound through SoundManager, either right away on Start or when a UI element is used.
 * For PointerClick it listens to a Button's onClick, or else to a Toggle's onValueChanged, playing
 * only when the toggle turns on. Any other trigger type is wired through an EventTrigger entry,
 * adding the EventTrigger component if needed. Button and toggle listeners are removed in
 * OnDestroy.
 */
using ElroRia.Hellraiser.Sound.Controller;
using ElroRia.Hellraiser.Sound.Enums;
using ElroRia.Hellraiser.Sound.VOs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

namespace ElroRia.Hellraiser.Sound.Components
{
    public class UIPlaySoundComponent : MonoBehaviour
    {
        [FormerlySerializedAs("UiSound")]
        public ESoundUI uiSound;

        [SerializeField]
        private AudioSourceVO audioSourceVO;

        [SerializeField]
        private bool isAutoPlay = false;

        private Button currentButton;
        private Toggle currentToggle;

        [FormerlySerializedAs("TriggerType")]
        public EventTriggerType triggerType = EventTriggerType.PointerClick;

        public void Start()
        {
            // Autoplay skips all listener setup, which is why OnDestroy only cleans up when
            // autoplay is off.
            if (isAutoPlay)
            {
                Play();
            } 
            else if( triggerType == EventTriggerType.PointerClick )
            {
                currentButton = GetComponent<Button>();
                if(currentButton != null)
                {
                    currentButton.onClick.AddListener(Play);
                }
                else
                {
                    currentToggle = GetComponent<Toggle>();
                    if(currentToggle != null)
                    {
                        currentToggle.onValueChanged.AddListener(OnToggleClick);
                    }
                    else
                    {
                    }
                }
            }
            else
            {
                AddUIListener();
            }
        }

        private void AddUIListener()
        {
            EventTrigger eventTrigger = GetComponent<EventTrigger>();
            
            if(eventTrigger == null)
            {
                // A missing EventTrigger is added so that any triggerType can be received.
                eventTrigger = gameObject.AddComponent<EventTrigger>();
            }

            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = triggerType;
            entry.callback.AddListener((eventData) =>
            {
                Play();
            });
            eventTrigger.triggers.Add(entry);
        }

        private void OnToggleClick(bool isOn)
        {
            if(isOn) Play();
        }

        public void Play()
        {
            // ESoundUI.None turns off both playing and stopping.
            if (uiSound == ESoundUI.None) return;

			// SpatialBlend 0 makes the sound fully 2D, and the anchor is cleared along with it.
			audioSourceVO.AnchorTransform = null;
			audioSourceVO.SpatialBlend = 0.0f;
			SoundManager.Instance.PlayUISound(uiSound, audioSourceVO);
        }

        public void Stop(bool withFade = false, float fadeDuration = 0)
        {
            if (uiSound == ESoundUI.None) return;

            // Stopping is keyed by the configured clip, not by uiSound.
            SoundManager.Instance.Stop(audioSourceVO.Clip, withFade, fadeDuration);
        }

        public void OnDestroy()
        {
            if(isAutoPlay == false)
            {
                if(currentButton != null)
                {
                    currentButton.onClick.RemoveListener(Play);
                }
                if(currentToggle != null)
                {
                    currentToggle.onValueChanged.RemoveListener(OnToggleClick);
                }
            }
        }
    }
}
