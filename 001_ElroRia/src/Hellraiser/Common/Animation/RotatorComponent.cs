using UnityEngine;

namespace ElroRia.Hellraiser.Common.Animation
{
    public class RotatorComponent : MonoBehaviour
    {
        #region Inspector
        // The amount of degrees to rotate per second.
        [SerializeField] 
        [Tooltip("The amount of degrees to rotate per second.")] 
        private float xSpeed;
        // The amount of degrees to rotate per second.
        [SerializeField] 
        [Tooltip("The amount of degrees to rotate per second.")] 
        private float ySpeed;
        // The amount of degrees to rotate per second.
        [SerializeField] 
        [Tooltip("The amount of degrees to rotate per second.")] 
        private float zSpeed;
        #endregion Inspector

        /// <summary>
        /// deltaTime is scaled, so rotation follows the time scale and stops when the scale is 0.
        /// For example, ySpeed 90 at 60 fps turns 1.5 degrees per frame.
        /// </summary>
        public void Update()
        {
            // Calculate the amount of rotation for this frame.
            float xRotation = Time.deltaTime * xSpeed;
            float yRotation = Time.deltaTime * ySpeed;
            float zRotation = Time.deltaTime * zSpeed;
            // Rotate this object locally using the amounts calculated.
            transform.Rotate(xRotation, yRotation, zRotation);
        }
    }
}
