/*
 * Moves the adventure-map camera rig to a world position, either with a 0.4-second OutCubic tween
 * or by an instant snap. A tween still playing is killed first, so the latest target wins. Any
 * remaining tween is killed on destroy.
 */
using UnityEngine;
using DG.Tweening;

namespace ElroRia.Hellraiser.AdventureMode.Controllers
{
    public class AdventureModeCameraController : MonoBehaviour
    {
        private const float _tweenDuration = 0.4f;
        private const Ease _tweenEase = Ease.OutCubic;

        [SerializeField]
        private UnityEngine.Camera _camera;
        
        /// <summary>
        /// Exposed so the map controller can register this camera with EasyTouch for tap picking.
        /// </summary>
        public UnityEngine.Camera Camera
        {
            get { return _camera; }
        }

        private Tween _tween;

        /// <summary>
        /// Moves this component's transform, so the camera must sit on or under the same object to
        /// follow.
        /// </summary>
        public void MoveToPosition(Vector3 position, bool pAnimate = true)
        {
            if (_tween != null && _tween.IsPlaying())
            {
                _tween.Kill();
            }

            if (pAnimate)
            {
                _tween = transform.DOMove(position, _tweenDuration).SetEase(_tweenEase);

            }
            else
            {
                transform.position = position;
            }
        }

        private void OnDestroy()
        {
            if (_tween != null)
            {
                _tween.Kill();
            }
        }
    }
}
