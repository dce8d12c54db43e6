/*
 * Resizes a vertical list of toggle elements as they open and close. Initialize registers the
 * accordion with each element and sets the starting height. Toggling an element then calls
 * UpdateContentSize, which recomputes the height from every element's Size and either tweens or
 * snaps to it, forcing the layout group to reposition the children.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog.Components
{
    [RequireComponent(typeof(ToggleGroup))]
    public class CustomAccordion : MonoBehaviour
    {
        private RectTransform currentTransform;

        private VerticalLayoutGroup verticalLayoutGroup;
        
        [SerializeField]
        private float tweenDuration = .3f;

        private float offset;

        private List<CustomAccordionElement> accordionElements;

        public float TweenDuration
        {
            get { return tweenDuration; }
        }
        
        public void Initialize(List<CustomAccordionElement> pAccordionElements)
        {
            accordionElements = pAccordionElements;

            float height = 0;

            // A VerticalLayoutGroup must be on this object; its spacing is added once per element.
            verticalLayoutGroup = GetComponent<VerticalLayoutGroup>();
            offset = verticalLayoutGroup.spacing;

            for (int i = 0; i < accordionElements.Count; i++)
            {
                accordionElements[i].SetAcoordion(this);

                // Example: three collapsed elements of height 100 with spacing 10 give 330;
                // opening one with an extra 300 gives 630.
                height += accordionElements[i].Size + offset;
            }

            currentTransform = this.transform as RectTransform;
            currentTransform.sizeDelta = new Vector2(currentTransform.sizeDelta.x, height);
        }

        public void UpdateContentSize(bool expand)
        {
            // A running expand is stopped first, so it cannot overwrite the new height.
            currentTransform.DOKill();
            float newHeight = CalculateSize();
            
            // Opening animates the height over tweenDuration and re-lays the children on every
            // tween update; closing applies the new height at once.
            if (expand)
            {
                currentTransform.DOSizeDelta(new Vector2(currentTransform.sizeDelta.x, newHeight), tweenDuration)
                    .OnUpdate(UpdateVerticalLayoutGroup);
            }
            else
            {
                currentTransform.sizeDelta = new Vector2(currentTransform.sizeDelta.x, newHeight);
                UpdateVerticalLayoutGroup();
            }
        }

        private float CalculateSize()
        {
            float newHeight = 0;

            for (int i = 0; i < accordionElements.Count; i++)
            {
                newHeight += accordionElements[i].Size + offset;
            }

            return newHeight;
        }
        
        /// <summary>
        /// Forces the layout group to recompute and apply child positions now, instead of at the
        /// next layout rebuild.
        /// </summary>
        public void UpdateVerticalLayoutGroup()
        {
            verticalLayoutGroup.CalculateLayoutInputVertical();
            verticalLayoutGroup.SetLayoutVertical();
        }
    }
}
