/*
 * A button widget with an extra badge GameObject that is hidden after Awake and shown or hidden
 * through SetBadgeActive.
 */
using ElroRia.Hellraiser.Sound.Components;
using UnityEngine;

namespace ElroRia.UserInterface.Widgets
{
    [DisallowMultipleComponent, RequireComponent(typeof(UIPlaySoundComponent))]
    public class UIBadgeButton : UIButton
    {
        #region Editor Variables
        [SerializeField]
        private GameObject _badge;
        #endregion

        #region Protected Methods
        protected override void Awake()
        {
            // base.Awake caches the Button and sound component before the badge is hidden.
            base.Awake();
            SetBadgeActive(false);
        }
        #endregion

        #region Public Methods
        public void SetBadgeActive(bool active)
        {
            _badge.SetActive(active);
        }
        #endregion
    }
}
