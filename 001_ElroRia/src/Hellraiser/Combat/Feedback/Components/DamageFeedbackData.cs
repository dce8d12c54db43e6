/*
 * Holds the damage total that a pooled damage label shows and turns the label every frame to face
 * the same way as the main camera.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Feedback.Components
{
    public class DamageFeedbackData : MonoBehaviour
    {
        Transform cameraTransform;

        public float TotalDamage { get; set; }

        void OnEnable()
        {
            // The camera is looked up each time the component is enabled.
            cameraTransform = UnityEngine.Camera.main.transform;
        }

        // Update is called once per frame
        void Update()
        {
            // Look at/face camera
            if (cameraTransform != null)
            {
                transform.rotation = Quaternion.LookRotation(cameraTransform.forward);
            }
        }
    }
}
