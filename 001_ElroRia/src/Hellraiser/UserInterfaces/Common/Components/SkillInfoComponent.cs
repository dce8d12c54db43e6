using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Tells a tap on a skill icon from a hold. A press released before holdDuration is a tap
    /// (OnTap); a press held that long shows the skill's info (ActionShowSkillInfo, at this
    /// object's position plus the offset) until it is released (ActionHideSkillInfo).
    /// </summary>
    public class SkillInfoComponent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private float holdDuration = 0.5f;

        /// <summary>
        /// Receives the skill description index and the slot id.
        /// </summary>
        public event Action<int, int> OnTap;

        /// <summary>
        /// Receives the skill description index, the position to show the info at and the slot id.
        /// </summary>
        public Action<int, Vector3, int> ActionShowSkillInfo;
        public Action ActionHideSkillInfo;

        private int skillDescriptionIndex;
        private Vector2 positionOffset;
        private int slotId;

        private bool isPressed;
        private bool isShowingInfo;
        private float pressedTime;

        public void SetSkillDescription(int pSkillDescriptionIndex, Vector2 pPositionOffset, int pSlotId = 0)
        {
            skillDescriptionIndex = pSkillDescriptionIndex;
            positionOffset = pPositionOffset;
            slotId = pSlotId;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isPressed = true;
            isShowingInfo = false;
            pressedTime = 0f;
        }

        private void Update()
        {
            if (!isPressed || isShowingInfo)
            {
                return;
            }

            // Unscaled, so a hold is timed the same while combat runs slowed or paused.
            pressedTime += Time.unscaledDeltaTime;
            if (pressedTime >= holdDuration)
            {
                isShowingInfo = true;
                if (ActionShowSkillInfo != null)
                {
                    ActionShowSkillInfo(skillDescriptionIndex, transform.position + (Vector3)positionOffset, slotId);
                }
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!isPressed)
            {
                return;
            }

            isPressed = false;
            if (isShowingInfo)
            {
                isShowingInfo = false;
                if (ActionHideSkillInfo != null)
                {
                    ActionHideSkillInfo();
                }
            }
            else if (OnTap != null)
            {
                OnTap(skillDescriptionIndex, slotId);
            }
        }
    }
}
