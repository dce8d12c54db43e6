using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Sits on the UI area over a 3D preview: it holds the previewed object whose rotation it
    /// resets, and reports a tap on the area through OnClickCallback.
    /// </summary>
    public class SpinComponent : MonoBehaviour, IPointerClickHandler
    {
        public event Action OnClickCallback;

        private Transform _target;

        private Quaternion _initialRotation;

        /// <summary>
        /// The target's rotation at this call is the one ResetRotation returns to.
        /// </summary>
        public void FindAndSetTarget(GameObject pTarget)
        {
            _target = pTarget.transform;
            _initialRotation = _target.localRotation;
        }

        public void ResetRotation()
        {
            if (_target != null)
            {
                _target.localRotation = _initialRotation;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (OnClickCallback != null)
            {
                OnClickCallback();
            }
        }
    }
}
