using System;
using UnityEngine;

/*
 * this class is the helper for any resolution changes on runtime
 * 
 *  if you build for windows and click on windowed mode the resolution will change and trigger the OnResolutionChanged event as well
 *  if you press ALT-ENTER you will trigger the OnResolutionChanged event as well
 *  all this is happening because of 'fullscreen windowed mode'
 *  
 *  -> the fullscreen windowed mode is only available in builds using DirectX 9 and 11. 
 *  -> Windowed mode and Fullscreen modes are not available on iPhone, Apple TV and Android platforms where it is assumed that applications always take up the full screen. 
 *  -> In Unity Editor they work only when Game window is set to Free Aspect mode. 
 *  
 *  https://docs.unity3d.com/ScriptReference/Screen.SetResolution.html
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
    /// <summary>
    /// The ratio is width over height as a float, e.g. 16 by 9 gives about 1.778.
    /// </summary>
    [Serializable]
    public struct AspectRatio
    {
        public int width;
        public int height;

        /// <summary>
        /// Absolute distance between this ratio and the screen's. 16:9 against 1920x1200 gives
        /// |1.778 - 1.6| = 0.178.
        /// </summary>
        public float CalculateDiff(int pWidth, int pHeight)
        {
            return Mathf.Abs(GetRatio() - pWidth * 1.0f / (pHeight * 1.0f));
        }

        public float GetRatio()
        {
            return width * (1.0f) / (height * 1.0f);
        }

        /// <summary>
        /// Compares the stored numbers, not the ratio, so 32:18 and 16:9 count as different.
        /// </summary>
        public bool Compare(AspectRatio pOther)
        {
            return width == pOther.width && height == pOther.height;
        }

        public override string ToString()
        {
            return base.ToString() + " :: width = " + width + " :: height = " + height;
        }
    }

    /// <summary>
    /// Checks the screen size every frame and reports the closest configured aspect ratio. It is
    /// kept across scene loads.
    /// </summary>
    public class ResolutionHelper : MonoBehaviour
    {
        /// <summary>
        /// Raised on every size change, while OnAspectChanged is raised only when the best fit
        /// itself changes.
        /// </summary>
        public static Action<AspectRatio> OnResolutionChanged;
        public static Action<AspectRatio> OnAspectChanged;
        public static AspectRatio CurrentBestFit;

        [SerializeField] private AspectRatio[] aspectRatio;

        private int lastWidth;
        private int lasHeight;

        protected void Awake()
        {
            DontDestroyOnLoad(this);
            // The static best fit is set in Awake, so readers in Start already see a value.
            CurrentBestFit = GetClosestAspectRatio();
        }

        protected void Update()
        {
            // The last size starts at zero, so the first Update always counts as a change.
            if (lastWidth != Screen.width || lasHeight != Screen.height)
            {
                var bestFit = GetClosestAspectRatio();
                if (OnResolutionChanged != null)
                    OnResolutionChanged(bestFit);

                if (bestFit.Compare(CurrentBestFit) == false)
                {
                    CurrentBestFit = bestFit;
                    if (OnAspectChanged != null)
                        OnAspectChanged(CurrentBestFit);
                }
            }

            lastWidth = Screen.width;
            lasHeight = Screen.height;
        }

        private AspectRatio GetClosestAspectRatio()
        {
            float lowestDiff = float.MaxValue;
            int selected = -1;

            for (int i = 0; i < aspectRatio.Length; i++)
            {
                var asp = (aspectRatio[i]);
                var diff = asp.CalculateDiff(Screen.width, Screen.height);

                // Strict less-than keeps the earliest entry when two are equally close.
                if (diff < lowestDiff)
                {
                    lowestDiff = diff;
                    selected = i;
                }
            }

            return aspectRatio[selected]; // return the best fit we could find
        }
    }
}
