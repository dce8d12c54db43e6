/*
 * Delays resizing the window after a resolution change, then sets a windowed resolution that fits
 * a chosen aspect ratio. Start takes ResolutionHelper's current best fit and listens to its
 * OnResolutionChanged event. Each event stores the ratio and restarts the timer, so a burst of
 * changes leads to one resize once the timer runs out.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class ResolutionHack : MonoBehaviour
    {
        public AspectRatio bestFit;

        private float resizeTimer;
        public float timeForResize = 0.3f;

        protected void Awake()
        {
            // Removes this component at once, as soon as it wakes.
            DestroyImmediate(this);
        }

        protected void Start()
        {
            bestFit = ResolutionHelper.CurrentBestFit;
            ResolutionHelper.OnResolutionChanged += OnResolutionChanged;
        }

        private void OnResolutionChanged(AspectRatio pAspectRatio)
        {
            bestFit = pAspectRatio;
            resizeTimer = timeForResize;
        }

        protected void Update()
        {
            if (resizeTimer > 0.0f)
            {
                // Unscaled time keeps the countdown running even when Time.timeScale is zero.
                resizeTimer -= Time.unscaledDeltaTime;

                if (resizeTimer <= 0.0f)
                {
                    ApplyResize(bestFit);
                }
            }
        }

        private void ApplyResize(AspectRatio pAspectRatio)
        {
            // Landscape screens keep their height and derive the width. For 1920x1080 and a 4:3
            // ratio, the width becomes round(1080 * 1.333) = 1440, giving 1440x1080.
            if (Screen.width > Screen.height)
                ResizeByHeight(pAspectRatio);
            else
                ResizeByWidth(pAspectRatio);
        }

        private void ResizeByWidth(AspectRatio pAspectRatio)
        {
            if (Mathf.RoundToInt(Screen.width / pAspectRatio.GetRatio()) > Screen.height)
                ResizeByHeight(pAspectRatio);
            else
                Screen.SetResolution(Screen.width, Mathf.RoundToInt(Screen.width / pAspectRatio.GetRatio()), false);
        }

        private void ResizeByHeight(AspectRatio pAspectRatio)
        {
            if (Mathf.RoundToInt(Screen.height * pAspectRatio.GetRatio()) > Screen.width)
                ResizeByWidth(pAspectRatio);
            else
                Screen.SetResolution(Mathf.RoundToInt(Screen.height * pAspectRatio.GetRatio()), Screen.height, false);
        }
    }
}
