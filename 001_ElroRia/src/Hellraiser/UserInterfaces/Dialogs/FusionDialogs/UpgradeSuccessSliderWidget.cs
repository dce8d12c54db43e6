/*
 * Shows fusion chances on two sliders that share one percentage label. UpdateFusionChance animates
 * the fill slider to the chance as a fraction over fillDuration with a cubic ease-out, e.g. 45
 * becomes 0.45. It can run a callback when the animation completes. UpdateFusionBonus sets the
 * bonus slider at once, and whichever method runs last sets the label.
 */
using DG.Tweening;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.UserInterface.Widgets;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs
{
    using UnityEngine;


    using UnityEngine.UI;
    public class UpgradeSuccessSliderWidget : Widget
    {
        [SerializeField] private Slider upgradeProgressSliderBonus = null;
        [SerializeField] private Slider upgradeProgressSliderFill = null;
        [SerializeField] private TextMeshProUGUI upgradePercentageTextField = null;

        private Tweener barTween;
        [SerializeField] private float fillDuration = 0.5f;

        /// <summary>
        /// Kills the last fill tween so it stops driving the slider once the widget is destroyed;
        /// earlier tweens replaced in barTween are not tracked.
        /// </summary>
        void OnDestroy()
        {
            if (barTween != null)
            {
                barTween.Kill();
            }
        }

        public void UpdateFusionChance(int pChance, DG.Tweening.TweenCallback pCallback = null)
        {
            upgradePercentageTextField.text = pChance.Percentage();
            barTween = upgradeProgressSliderFill.DOValue(pChance / 100f, fillDuration).SetEase(Ease.OutCubic);

            if (pCallback != null)
            {
                barTween.OnComplete(pCallback);
            }
        }


        public void UpdateFusionBonus(int pBonusChance)
        {
            upgradePercentageTextField.text = pBonusChance.Percentage();
            upgradeProgressSliderBonus.value = (pBonusChance / 100f);
        }
    }
}
