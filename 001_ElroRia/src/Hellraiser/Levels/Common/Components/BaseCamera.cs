using ElroRia.Hellraiser.Camera.VOs;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Strange.Extensions;
using UnityEngine;

namespace ElroRia.Hellraiser.Levels.Common.Components
{
    /// <summary>
    /// Component which applies different settings depending on the aspect ratio
    /// </summary>
    [ExecuteInEditMode]
    public class BaseCamera : Injectable
    {
        // settings
        [SerializeField]
        protected CameraSettingsScriptable settings;

        // transform of the zoom value
        [SerializeField]
        protected Transform zoomTran;

        // transform of the physical camera
        [SerializeField]
        protected Transform cameraTran;

        /// <summary>
        /// pointer to the physical camera 
        /// </summary>
        protected UnityEngine.Camera cam;

        /// <summary>
        /// When true, Update refits the camera every frame, so changes in aspect ratio are
        /// followed.
        /// </summary>
        public bool applySettings = false;

        protected override void Awake()
        {
            // Injection runs in play mode and in builds only; with ExecuteInEditMode, Awake also
            // runs while editing, and there it only fits the camera.
            if ((Application.isEditor && Application.isPlaying) || !Application.isEditor)
            {
                base.Awake();
            }

            // The camera may sit on this object or a child; with none found, the fitting below
            // fails.
            cam = GetComponentInChildren<UnityEngine.Camera>();

            // Fits once on wake; later refits happen only through Update with applySettings set.
            SetAspectRationDependantValues();
        }

        /// <summary>
        /// Update camera settings to the current aspect ratio
        /// </summary>
        virtual public void Update()
        {
            if (!applySettings)
            {
                return;
            }

            // store current state
            float posX = transform.position.x;

            SetAspectRationDependantValues();

            // Restores the x held before the refit, so horizontal placement set elsewhere
            // survives; y and z keep what the refit left.
            transform.position = new Vector3(posX, transform.position.y, transform.position.z);
        }

        /// <summary>
        /// Applies the settings which are best for the current aspect ratio
        /// "best" means closest aspect ratio from the following sources in priority
        ///  1. Saved values of the current aspect ratio
        ///  2. Saved values of the closest matching aspect ratio
        ///  3. default settings if there are no other sources
        /// </summary>
        protected void SetAspectRationDependantValues()
        {
            // Width over height, so 1920x1080 gives about 1.78.
            float aspect = cam.aspect;

            // The default is the first candidate and an entry wins only when strictly closer, so
            // ties keep the earlier choice. Aspect 1.78 with default 1.5 and an entry at 1.77
            // picks the entry.
            CameraSettingsVO settingVo = settings.defaultSettings;
            float minDiff = Mathf.Abs(aspect - settings.defaultSettings.aspectRatio);

            // additionalSettings must not be null; an empty array leaves the default in place.
            for (int i = 0; i < settings.additionalSettings.Length; i++)
            {
                CameraSettingsVO vo = settings.additionalSettings[i];
                float diff = Mathf.Abs(aspect - vo.aspectRatio);

                if (diff < minDiff)
                {
                    minDiff = diff;
                    settingVo = vo;
                }
            }

            ApplySettings(settingVo);
        }

        /// <summary>
        /// Apply the given settings to the camera
        /// </summary>
        /// <param name="sets">Settings.</param>
        protected void ApplySettings(CameraSettingsVO sets)
        {
            cameraTran.localPosition = sets.position;
            transform.rotation = Quaternion.Euler(sets.rotation);

            // The same value serves as orthographic size for orthographic cameras and as the
            // vertical field of view in degrees for perspective ones.
            if (cam.orthographic)
            {
                cam.orthographicSize = sets.fieldOfView;
            }
            else
            {
                cam.fieldOfView = sets.fieldOfView;
            }
        }
    }
}
