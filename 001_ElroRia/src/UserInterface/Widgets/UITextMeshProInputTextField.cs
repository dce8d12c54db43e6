/*
 * A labeled TextMeshPro input field with optional validation. Initialize sets the header and
 * placeholder text, stores the end-edit callback and validator, and shows the validated state
 * before any typing. When editing ends, the text is validated, which toggles the warning marker
 * and header color, and then the callback receives this widget. Invalidate lets callers force the
 * warning state with a new header.
 */
using System;
using TMPro;
using UnityEngine;

namespace ElroRia.UserInterface.Widgets
{
    [DisallowMultipleComponent]
    public class UITextMeshProInputTextField : Widget
    {
        #region Editor Fields
        [SerializeField, Header("Description of input field")]
        private TextMeshProUGUI headerTextField;

        [SerializeField]
        private Color headerDefaultColor;

        [SerializeField]
        private Color headerWarningColor;

        [SerializeField, Header("Input field related")]
        private TMP_InputField tmpInputField;

        [SerializeField]
        private TextMeshProUGUI defaultTextTextField;

        [SerializeField]
        private GameObject invalidInputWarningMarker;
        #endregion

        #region Private Fields
        private Action<UITextMeshProInputTextField> onEndInput;
        private Func<string, bool> inputValidator;
        #endregion

        #region Public Properties
        public int CharacterLimit
        {
            get
            {
                return tmpInputField.characterLimit;
            }
            set
            {
                if (tmpInputField.characterLimit != value)
                {
                    tmpInputField.characterLimit = value;
                }
            }
        }

        public string Text
        {
            get { return tmpInputField.text; }
        }
        #endregion

        public void Initialize(string headerText, string defaultText, Action<UITextMeshProInputTextField> onEndInput, Func<string, bool> inputValidator = null)
        {
            headerTextField.text = headerText;
            defaultTextTextField.text = defaultText;

            this.onEndInput = onEndInput;
            this.inputValidator = inputValidator;
            // Runs the validator on an empty string, so a validator that rejects empty input shows
            // the warning right after Initialize.
            ValidateInput(string.Empty);

            tmpInputField.onEndEdit.AddListener(OnEditFinished);
        }

        /// <summary>
        /// Validation only changes visuals: the callback still runs for invalid text, and it reads
        /// the value through Text.
        /// </summary>
        private void OnEditFinished(string newString)
        {
            ValidateInput(newString);
            if (onEndInput != null)
            {
                onEndInput(this);
            }
        }

        /// <summary>
        /// With no validator, every input counts as valid and the default look is restored.
        /// </summary>
        private void ValidateInput(string newString)
        {
            if (inputValidator != null)
            {
                bool isValid = inputValidator(newString);
                invalidInputWarningMarker.SetActive(!isValid);
                headerTextField.color = isValid ? headerDefaultColor : headerWarningColor;
            }
            else
            {
                invalidInputWarningMarker.SetActive(false);
                headerTextField.color = headerDefaultColor;
            }
        }

        public void OnDestroy()
        {
            tmpInputField.onEndEdit.RemoveListener(OnEditFinished);
        }

        /// <summary>
        /// The warning state lasts until the next validation, which resets the header color and
        /// marker but not the header text.
        /// </summary>
        public void Invalidate(string newHeaderText)
        {
            headerTextField.text = newHeaderText;
            headerTextField.color = headerWarningColor;
            invalidInputWarningMarker.SetActive(true);
        }
    }
}
