/*
 * Animates an experience bar made of two images, one for held experience and one for held
 * experience plus a pending gain, by tweening each image's width in pixels. SetInfo turns the
 * values into fractions, kills running tweens and has FillTween build one DOTween sequence per
 * bar. The level kept in currentLevel between calls decides whether a bar first runs through full
 * or empty once per level crossed.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    using global::Core.Localization;
    using DG.Tweening;
    using DG.Tweening.Core;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using ElroRia.UserInterface.Widgets;

    public class ProgressBarWithExtraWidget : Widget
    {
        [SerializeField]
        private Image background;

        [SerializeField]
        private Image fill;

        [SerializeField]
        private Image extraFill;

        [SerializeField]
        protected TextMeshProUGUI progressText;

        private Sequence fillTween;
        private Sequence extraFillTween;

        private float totalWidth;

        private RectTransform parentRectTransform, fillRectTransform, extraFillRectTransform;

        /// <summary>
        /// -1 means no level is known yet, so SetInfo adopts the incoming level and the first call
        /// adds no extra run; ResetLevel restores this.
        /// </summary>
        private int currentLevel = -1;

        /// <summary>
        /// Start width for the later fill segments; FillTween writes it through a ref parameter and
        /// GetCurrentStartValue hands it to those tweens.
        /// </summary>
        private float currentStartValue;

        private float currentExtraStartValue;

        protected void Awake()
        {
            this.fill.fillAmount = 0f;
            this.extraFill.fillAmount = 0f;

            this.parentRectTransform = GetComponent<RectTransform>();
            this.fillRectTransform = this.fill.GetComponent<RectTransform>();
            this.extraFillRectTransform = this.extraFill.GetComponent<RectTransform>();

            this.FillSetter(0f);
            this.ExtraFillSetter(0f);
        }

        public void SetInfo(ProgressBarWithExtraVO pInfo)
        {
            if (this.currentLevel == -1)
                this.currentLevel = pInfo.currentLevel;
            
            // Full-bar width, read again on each call so a resized parent is picked up.
            this.totalWidth = this.parentRectTransform.rect.width - 4;
            
            // Example: currentXp 40, xpIncrease 30, xpForNextLevel 100 gives 0.4 for the fill and
            // 0.7 for the extra fill.
            var fillValue = (float) pInfo.currentXp / pInfo.xpForNextLevel;
            var extraFillValue = (float) (pInfo.currentXp + pInfo.xpIncrease) / pInfo.xpForNextLevel;

            // At max level the main bar is shown full and the extra bar empty, whatever the xp
            // values.
            if (pInfo.currentLevel >= pInfo.maxLevel)
            {
                fillValue = 1f;
                extraFillValue = 0;
            }

            this.KillAnimations();

            fillValue = Mathf.Min(fillValue, 1);
            extraFillValue = Mathf.Min(extraFillValue, 1);

            this.fill.gameObject.SetActive(fillValue > 0);

            // currentLevel must be updated only after both calls, since FillTween compares it with
            // pInfo.currentLevel to count levels crossed.
            this.FillTween(pInfo, ref this.fillTween, this.FillGetter, this.FillSetter, this.GetCurrentStartValue, fillValue, ref this.currentStartValue);
            this.FillTween(pInfo, ref this.extraFillTween, this.ExtraFillGetter, this.ExtraFillSetter, this.GetCurrentExtraStartValue, extraFillValue, ref this.currentExtraStartValue);

            this.currentLevel = pInfo.currentLevel;

            this.SetText(pInfo);
        }

        public void ResetLevel()
        {
            this.currentLevel = -1;
        }

        private void FillTween(ProgressBarWithExtraVO pInfo, ref Sequence tween, DOGetter<float> getter, DOSetter<float> setter, DOGetter<float> startValueGetter, float value, ref float startValue)
        {
            tween = DOTween.Sequence();
            float animationTime = 1;

            if (!pInfo.animate)
                animationTime = 0;

            startValue = getter();

            // Level up: one tween to full width per level crossed, the first from the current
            // width, the rest from startValue, which is 0 after the first pass. Example: level 3
            // to 5 ending at 0.4 gives current to full, 0 to full, then 0 to 0.4 of totalWidth.
            if (this.currentLevel < pInfo.currentLevel)
            {
                for (var i = this.currentLevel; i < pInfo.currentLevel; i++)
                {
                    if (i == this.currentLevel)
                        tween.Append(DOTween.To(getter, setter, 1f * totalWidth, animationTime));
                    else
                        tween.Append(DOTween.To(startValueGetter, setter, 1f * totalWidth, animationTime));

                    startValue = 0;
                }
            }
            else if (this.currentLevel > pInfo.currentLevel)
            {
                // Level down mirrors this: tweens down to zero, later ones starting from
                // totalWidth, so the final tween shrinks from a full bar.
                for (var i = pInfo.currentLevel; i < this.currentLevel; i++)
                {
                    if (i == pInfo.currentLevel)
                        tween.Append(DOTween.To(getter, setter, 0f, animationTime));
                    else
                        tween.Append(DOTween.To(startValueGetter, setter, 0f, animationTime));

                    startValue = this.totalWidth;
                }
            }

            // Only this final segment eases out; with animate false every segment lasts zero
            // seconds and the bar jumps.
            tween.Append(DOTween.To(startValueGetter, setter, value * totalWidth, animationTime).SetEase(Ease.OutQuad));
        }

        protected virtual void SetText(ProgressBarWithExtraVO pInfo)
        {
            // Otherwise the label shows held xp plus the gain over the next-level total, e.g.
            // 70/100.
            if (pInfo.currentLevel >= pInfo.maxLevel)
                this.progressText.text = Localize.Text(pInfo.maxLevelTextId);
            else
            {
                var xp = (pInfo.currentXp + pInfo.xpIncrease);
                this.progressText.text = Localize.Number(xp) + "/" + Localize.Number(pInfo.xpForNextLevel);
            }
        }

        public void KillAnimations()
        {
            if (this.fillTween != null)
                this.fillTween.Kill();
            
            if (this.extraFillTween != null)
                this.extraFillTween.Kill();
        }

        private void FillSetter(float pNewValue)
        {
            this.fillRectTransform.sizeDelta = new Vector2(pNewValue, this.fillRectTransform.sizeDelta.y);
        }

        private float FillGetter()
        {
            // Clamped so a bar left wider than a reduced totalWidth starts its tween from full.
            return Mathf.Min(this.fillRectTransform.sizeDelta.x, this.totalWidth);
        }

        private float GetCurrentStartValue()
        {
            return this.currentStartValue;
        }

        private float GetCurrentExtraStartValue()
        {
            return currentExtraStartValue;
        }

        private void ExtraFillSetter(float pNewValue)
        {
            this.extraFillRectTransform.sizeDelta = new Vector2(pNewValue, this.extraFillRectTransform.sizeDelta.y);
        }

        private float ExtraFillGetter()
        {
            return Mathf.Min(this.extraFillRectTransform.sizeDelta.x, this.totalWidth);
        }
    }
}
