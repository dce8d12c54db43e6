/*
 * A toggle that, when on, slides a content panel out below itself and grows its layout height, and
 * when off slides it back and shrinks. Size reports the height the accordion should reserve for
 * it. Value changes do nothing until SetAcoordion has been called; after that each change animates
 * the panel and asks the accordion to resize.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog.Components
{
    [RequireComponent(typeof(LayoutElement))]
    public class CustomAccordionElement : Toggle
    {
        [SerializeField]
        private RectTransform movingElement;
        [SerializeField]
        private float heightMovingElement = 300;

        private LayoutElement layoutElement;
        
        private LayoutElement parentLayoutElement;
        
        private CustomAccordion customAccortion;

        private bool isMoving;

        /// <summary>
        /// The element's own rect height, plus heightMovingElement while the toggle is on and a
        /// panel is assigned.
        /// </summary>
        public float Size
        {
            get
            {
                float height = (transform as RectTransform).sizeDelta.y;

                if (isOn && movingElement != null)
                {
                    height += heightMovingElement;
                }

                return height;
            }
        }

        /// <summary>
        /// Caches both layout elements (the parent's may be absent) and starts the panel collapsed
        /// at zero height; movingElement must be assigned here, as it is used without a check.
        /// </summary>
        protected override void Awake()
        {
            layoutElement = gameObject.GetComponent<LayoutElement>();
            parentLayoutElement = transform.parent.GetComponent<LayoutElement>();
            onValueChanged.AddListener(OnValueChanged);

            movingElement.sizeDelta = new Vector2(movingElement.sizeDelta.x, 0);
        }
        
        public void SetAcoordion(CustomAccordion accordion)
        {
            customAccortion = accordion;
        }
        
        public void OnValueChanged(bool state)
        {
            // Skips calls that arrive before Awake has cached the layout element.
            if (layoutElement == null)
            {
                return;
            }

            // Changes are ignored until an accordion is set; a previous move that is still
            // running is stopped where it is and replaced by the new one.
            if (customAccortion != null)
            {
                if (isMoving)
                {
                    movingElement.DOKill();
                }

                MoveElement(state);
                customAccortion.UpdateContentSize(state);
            }
        }

        /// <summary>
        /// isMoving is cleared when the position tween completes, so it marks a slide in progress.
        /// </summary>
        private void MoveElement(bool state)
        {
            isMoving = true;

            // Example: a header 80 high with heightMovingElement 300 gets a preferred height of
            // 380 when on and 80 when off, and the panel slides to y -80, just under the header.
            layoutElement.preferredHeight = state ? (transform as RectTransform).sizeDelta.y + heightMovingElement : (transform as RectTransform).sizeDelta.y;

            if (parentLayoutElement != null)
            {
                parentLayoutElement.preferredHeight = layoutElement.preferredHeight;
            }

            float height = (transform as RectTransform).sizeDelta.y;

            if (state)
            {
                movingElement.DOAnchorPos(new Vector2(0, -height), customAccortion.TweenDuration)
                    .OnComplete(() => { isMoving = false; });

                // Opening grows the panel to full height in 0.1 s, ahead of its slide; closing
                // shrinks it over the full tween duration.
                movingElement.DOSizeDelta(new Vector2(movingElement.sizeDelta.x, heightMovingElement), .1f);
            }
            else
            {
                movingElement.DOAnchorPos(new Vector2(0, 0), customAccortion.TweenDuration)
                    .OnComplete(() => { isMoving = false; });

                movingElement.DOSizeDelta(new Vector2(movingElement.sizeDelta.x, 0), customAccortion.TweenDuration);
            }
        }
    }
}
