/*
 * Each frame compares Screen.fullScreen with the isFullscreen field and, when they differ, calls
 * the fullscreen handler if the screen is fullscreen and the restore handler otherwise.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class FullScreenGuardHack : MonoBehaviour
    {
        private bool isFullscreen;

        void Awake ()
        {
        }

        void Update ()
        {
            // Checks if screen inside fullscreen fireframe.
            if ( Screen.fullScreen != isFullscreen )
            {
                if ( Screen.fullScreen )
                    FixResolutionForFullScreen();
                else
                    RestoreResolution();
            }
        }

        void FixResolutionForFullScreen ()
        {

        }

        void RestoreResolution ()
        {
            
        }
    }
}
