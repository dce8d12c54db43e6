/*
 * Boss portrait on a world node that tweens between a hidden pose and a shown pose using DOTween.
 * Awake snaps it to the hidden pose. Initialize sets the sprite and the defeated overlay. Show and
 * Hide kill any tween still playing, so the newest call wins, and delay each portrait by its index
 * to stagger a row. OnDestroy kills both tweens so nothing keeps animating a destroyed transform.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using UnityEngine;
using DG.Tweening;
using ElroRia.Hellraiser.Common.Factories;
using UnityEngine.Serialization;

namespace ElroRia.Hellraiser.AdventureMode.Controllers
{
    public class AdventureModeBossPicture : MonoBehaviour
    {
        private const float _duration = 0.2f;
        /// <summary>
        /// Per-index stagger: portrait i = 2 starts after 0.05 × 2 = 0.1 seconds.
        /// </summary>
        private const float _delay = 0.05f;
        private const Ease _easing = Ease.InQuad;

        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old field name when scenes and prefabs
        /// load.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_hiddenPosition")]
        [Header("Animation Infos")]
        private Vector3 _hidePosition;

        [SerializeField]
        private Vector3 _hideAngle;

        [SerializeField]
        private Vector3 _showPosition;

        [SerializeField]
        private Vector3 _showAngle;

        [Header("Picture States")]
        [SerializeField]
        private SpriteRenderer _defeatedImage;
        
        [SerializeField]
        private SpriteRenderer _bossImage;

        /// <summary>
        /// Move and rotate run as two separate tweens sharing duration, delay and easing, so they
        /// finish together.
        /// </summary>
        private Tween _tweenMove;
        private Tween _tweenRotate;
        
        private void Awake()
        {
            // Every portrait starts hidden until a node is selected.
            transform.localPosition = _hidePosition;
            transform.localEulerAngles = _hideAngle;
        }

        public void Initialize(bool isDefeated, string collectorsID)
        {
            _defeatedImage.gameObject.SetActive(isDefeated);
            // Sprite is fetched through the Things service locator by collection ID.
            _bossImage.sprite = Things.Get<IconFactory>().GetCharacterSprite(collectorsID);
        }

        /// <summary>
        /// i is the portrait's position in its node's array and only scales the start delay.
        /// </summary>
        public void Show(int i)
        {
            if (_tweenMove != null && _tweenMove.IsPlaying())
            {
                _tweenMove.Kill();
            }

            if (_tweenRotate != null && _tweenRotate.IsPlaying())
            {
                _tweenRotate.Kill();
            }

            _tweenMove = transform.DOLocalMove(_showPosition, _duration).SetDelay(_delay * i).SetEase(_easing);
            _tweenRotate = transform.DOLocalRotate(_showAngle, _duration).SetDelay(_delay * i).SetEase(_easing);
        }

        public void Hide(int i, bool pAnimated)
        {
            if (_tweenMove != null && _tweenMove.IsPlaying())
            {
                _tweenMove.Kill();
            }

            if (_tweenRotate != null && _tweenRotate.IsPlaying())
            {
                _tweenRotate.Kill();
            }

            // Non-animated hide snaps at once, used when the map is reset without a transition.
            if (pAnimated)
            {
                _tweenMove = transform.DOLocalMove(_hidePosition, _duration).SetDelay(_delay * i).SetEase(_easing);
                _tweenRotate = transform.DOLocalRotate(_hideAngle, _duration).SetDelay(_delay * i).SetEase(_easing);
            }
            else
            {
                transform.localPosition = _hidePosition;
                transform.localEulerAngles = _hideAngle;
            }            
        }

        private void OnDestroy()
        {
            if (_tweenMove != null)
            {
                _tweenMove.Kill();
            }

            if (_tweenRotate != null)
            {
                _tweenRotate.Kill();
            }
        }
    }
}
