/*
 * A toggle widget built on UIButton that shows its on/off state through an optional Animator and
 * an optional pair of images. It listens to the Toggle only while enabled. On enable, the current
 * state is applied at once and the animator jumps to the end of its state; later changes set the
 * animator bool and swap the images.
 */
using ElroRia.SimpleLogger;
using UnityEngine;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.Sound.Enums;
using UnityEngine.UI;

namespace ElroRia.UserInterface.Widgets
{
    public class UIToggle : UIButton
    {
        #region Editor Variables
        [SerializeField]
        private Animator animator;

        int animatorHashOff;
        int animatorHashOn;

        [SerializeField]
        private Image imageSwitchOn;

        [SerializeField]
        private Image imageSwitchOff;

        //Component Caches that won't be used anywhere else
        private Toggle myToggle;

        private bool usesSwitchImages;

        #endregion

        #region Protected methods
        protected override void Awake()
        {
            base.Awake();

            myToggle = GetComponent<Toggle>();
            myPlayUISoundEffect = GetComponent<UIPlaySoundComponent>();

            if (animator != null)
            {
                //Hash values for state values so we don't do more "empty" calls
                animatorHashOff = Animator.StringToHash("ToggleIsOff");
                animatorHashOn = Animator.StringToHash("ToggleIsOn");
            }

            // Image swapping is on only when both images are assigned; with either missing,
            // SwitchImages does nothing.
            if (imageSwitchOff != null && imageSwitchOn != null)
            {
                usesSwitchImages = true;
            }
        }

        private void OnEnable()
        {
            // Adding here and removing in OnDisable keeps one listener while the object is active.
            myToggle.onValueChanged.AddListener(OnChangeState);

            bool isActive = myToggle.isOn;
            if (animator != null)
            {
                SetAnimatorState(isActive);
            }

            // Reapplied on each enable because changes made while disabled raised no callback
            // here.
            SwitchImages(isActive);

        }

        private void OnDisable()
        {
            myToggle.onValueChanged.RemoveListener(OnChangeState);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// OnChange function handles animation change
        /// </summary>
        /// <param name="state">The toggle state on/off</param>
        public void OnChangeState(bool state)
        {
            if (animator != null)
            {
                animator.SetBool("IsOn", state);
            }
            SwitchImages(state);
        }

        /// <summary>
        /// Needs an assigned animator. The bool comes from the Toggle's isOn, not from state; state
        /// picks the state to play at normalized time 1, jumping to its end.
        /// </summary>
        public void SetAnimatorState(bool state)
        {
            animator.SetBool("IsOn", myToggle.isOn);
            animator.Play(state ? animatorHashOn : animatorHashOff, 0, 1.0f);
        }

        /// <summary>
        /// Called when the toggle state changes
        /// </summary>
        public Toggle.ToggleEvent onValueChanged
        {
            get
            {
                return myToggle.onValueChanged;
            }
            set
            {
                myToggle.onValueChanged = value;
            }
        }

        /// <summary>
        /// Set a handle to a ToogleGroup component.
        /// </summary>
        public ToggleGroup toggleGroup
        {
            get
            {
                return myToggle.group;
            }
            set
            {
                myToggle.group = value;
            }
        }

        /// <summary>
        /// Represents the interactability of the button
        /// </summary>
        public bool interactable
        {
            // This hides UIButton.interactable rather than overriding it, so code holding a
            // UIButton reference still reaches the Button component's flag.
            get
            {
                return myToggle.interactable;
            }
            set
            {
                myToggle.interactable = value;
            }
        }

        /// <summary>
        /// Returns a handle to the OnClick Event
        /// </summary>
        /// <returns>Click Event</returns>
        public Button.ButtonClickedEvent onClick
        {
            get
            {
                // Returns null after logging, so adding a listener through it throws
                // NullReferenceException; through a UIButton reference the base event is returned
                // instead.
                LoggerUtil.LogError(LoggerTags.WIDGETS, "you are trying to use onClick on a toggle button, you should use onValueChanged instead");
                return null;
            }
            set
            {
                LoggerUtil.LogError(LoggerTags.WIDGETS, "you are trying to use onClick on a toggle button, you should use onValueChanged instead");
            }
        }

        /// <summary>
        /// If Button state is active or not
        /// </summary>
        public bool isOn
        {
            get
            {
                return myToggle.isOn;
            }
            // Toggle raises onValueChanged when the value actually changes, which runs
            // OnChangeState while enabled.
            set
            {
                myToggle.isOn = value;
            }
        }
        #endregion

        /// <summary>
        /// Enables exactly one image: the on image when active is true.
        /// </summary>
        private void SwitchImages(bool active)
        {
            if (usesSwitchImages)
            {
                imageSwitchOff.enabled = !active;
                imageSwitchOn.enabled = active;
            }
        }
    }
}
