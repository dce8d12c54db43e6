using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.Sound.Enums;

namespace ElroRia.UserInterface.Widgets
{
    /// <summary>
    /// Wraps the Button and the sound component on the same object, exposing click, labels and icon
    /// through one API.
    /// </summary>
    [DisallowMultipleComponent, RequireComponent(typeof(UIPlaySoundComponent))]
    public class UIButton : UIWidgetPrefab

    {
        #region Editor Variables
        [SerializeField]
        protected TextMeshProUGUI txtLabel;

        [SerializeField]
        protected TextMeshProUGUI txtValue;

        [SerializeField]
        protected Image imgIcon;
        #endregion

        #region Private Cache

        protected UIPlaySoundComponent myPlayUISoundEffect;

        private Button myButton;
        #endregion

        #region Protected methods
        /// <summary>
        /// References are cached here, so the properties below work only after Awake. Button is not
        /// a required component; without one, myButton stays null and the click and interactable
        /// members throw.
        /// </summary>
        protected virtual void Awake()
        {
            myButton = GetComponent<Button>();
            myPlayUISoundEffect = GetComponent<UIPlaySoundComponent>();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Represents the interactability of the button
        /// </summary>
        public bool interactable
        {
            get
            {
                return myButton.interactable;
            }
            set
            {
                myButton.interactable = value;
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
                return myButton.onClick;
            }
            set
            {
                // Replaces the whole event, dropping every listener added before.
                myButton.onClick = value;
            }
        }

        /// <summary>
        /// The Internal Button, mostly for use by the Library
        /// </summary>
        public virtual Button Button => myButton;

        /// <summary>
        /// The type of trigger for this Button
        /// </summary>
        public EventTriggerType triggerType
        {
            get
            {
                // Controls when the sound plays, not when onClick fires.
                return myPlayUISoundEffect.triggerType;
            }
            set
            {
                myPlayUISoundEffect.triggerType = value;
            }
        }

        /// <summary>
        /// The UI sound of the sound component
        /// </summary>
        public ESoundUI uiSound
        {
            get
            {
                return myPlayUISoundEffect.uiSound;
            }
            set
            {
                myPlayUISoundEffect.uiSound = value;
            }
        }
        #endregion
        #region  TEXT COMPONENT

        /// <summary>
        /// Label Text component
        /// </summary>
        public TextMeshProUGUI Text1TMP => txtLabel;

        /// <summary>
        /// Value Text Component
        /// </summary>
        public TextMeshProUGUI Text2TMP => txtValue;

        /// <summary>
        /// The text value of text1TMP
        /// </summary>
        public string text
        {
            get
            {
                return txtLabel.text;
            }
            // The text setters need txtLabel and txtValue assigned in the prefab; an unassigned
            // one throws.
            set
            {
                txtLabel.text = value;
            }
        }
        /// <summary>
        /// The text value of text2TMP
        /// </summary>
        public string text2
        {
            get
            {
                return txtValue.text;
            }
            set
            {
                txtValue.text = value;
            }
        }

        /// <summary>
        /// text1TMP color
        /// </summary>
        public Color text1Color
        {
            get
            {
                return txtLabel.color;
            }
            set
            {
                txtLabel.color = value;
            }
        }
        /// <summary>
        /// text2TMP color
        /// </summary>
        public Color text2Color
        {
            get
            {
                return txtValue.color;
            }
            set
            {
                txtValue.color = value;
            }
        }
        #endregion

        #region IMAGE Component

        /// <summary>
        /// Icon Image Component
        /// </summary>
        public Image image
        {
            get
            {
                return imgIcon;
            }
            set
            {
                // Swaps the referenced Image, so sprite and iconColor then act on the new one.
                imgIcon = value;
            }
        }

        /// <summary>
        /// Sprite of imgIcon
        /// </summary>
        public Sprite sprite
        {
            get
            {
                return imgIcon.sprite;
            }
            set
            {
                imgIcon.sprite = value;
            }
        }

        /// <summary>
        /// Image color of imgIcon
        /// </summary>
        public Color iconColor
        {
            get
            {
                return imgIcon.color;
            }
            set
            {
                imgIcon.color = value;
            }
        }
        #endregion
    }
}
