/*
 * Serializable camera preset for one aspect ratio: a label and the ratio, plus camera position,
 * rotation as a Vector3 and field of view, grouped under inspector headers.
 */
namespace ElroRia.Hellraiser.Camera.VOs
{
    using System;

    using UnityEngine;

    /// <summary>
    /// Camera settings 
    /// </summary>
    [Serializable]
    public class CameraSettingsVO
    {
        #region Constants and Fields
        [Header("Aspect Ratio")]
        public string name;

        public float aspectRatio;

        [Header("Camera settings")]
        public Vector3 position;

        public Vector3 rotation;

        public float fieldOfView;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Formats the preset for logs next to the main camera's current aspect; this needs a
        /// camera tagged MainCamera, because Camera.main is null otherwise.
        /// </summary>
        public override string ToString()
        {
            return "Aspect Ration: "
                   + this.name
                   + " ("
                   + this.aspectRatio
                   + " vs "
                   + UnityEngine.Camera.main.aspect
                   + ")\nPosition = "
                   + position
                   + "\nRotation = "
                   + rotation
                   + "\nField of View = "
                   + fieldOfView;
        }
        #endregion
    }
}
