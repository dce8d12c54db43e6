/*
 * Wraps a TextMeshPro input field with a title, an error frame, a validated frame and an optional
 * password visibility toggle. Initialize sets the title and placeholder and switches password
 * mode. OnValidation then shows either the error state, where the title is replaced by the message
 * in the error colour, or the validated state. UpdateText changes the texts and reapplies the last
 * validation result, and HideValidationFrames returns the field to its neutral look. The cached
 * title and the title colour captured in Awake are what each reset restores.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Hellraiser.Common.DataProviders;
using UnityEngine;
using UnityEngine.UI;
using UIWidget = ElroRia.UserInterface.Widgets.Widget;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using TMPro;
using WebSocketSharp;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    using UnityEngine.EventSystems;
    public class ValidationInputFieldWidget : UIWidget
    {

        public TMP_InputField inputField => _inputField;
        public string text
        {
            get => _inputField.text;
            set => _inputField.text = value;
        }
        [SerializeField] private Color _errorColor;
        [SerializeField] private GameObject _errorFrame;
        [SerializeField] private GameObject _validatedFrame;
        [SerializeField] private TMP_InputField _inputField;
        [SerializeField] private TextMeshProUGUI txtTitle;
        /// <summary>
        /// Holds the real title so it can be put back after an error message has replaced the title
        /// text.
        /// </summary>
        private string _cachedTitle;

        private Color _titleColor;
        private UIToggle _visibilityToggle;
        /// <summary>
        /// The last message passed to OnValidation; null means the last result was valid or that no
        /// validation has run yet.
        /// </summary>
        private string _currentError;
        private bool _isPassword;

        public bool IsPasswordField
        {
            get { return _isPassword; }
            set
            {
                // The equality check stops the visibility listener from being added twice; because
                // the field starts as false, passing false first changes nothing and leaves the
                // toggle and input type as they already were.
                if (_isPassword == value)
                    return;
                _isPassword = value;
                if (value)
                {
                    _visibilityToggle = GetToggleByContainerName("VisibilityToggle");
                    _visibilityToggle.onValueChanged.AddListener(TogglePasswordShow);
                    _visibilityToggle.gameObject.SetActive(true);
                    _inputField.inputType = TMP_InputField.InputType.Password;
                }
                else
                {
                    _visibilityToggle = GetToggleByContainerName("VisibilityToggle");
                    _visibilityToggle.onValueChanged.RemoveListener(TogglePasswordShow);
                    _visibilityToggle.gameObject.SetActive(false);
                    _inputField.inputType = TMP_InputField.InputType.Standard;
                }
            }
        }
        /// <summary>
        /// Caches the title colour before any error tint is applied, so OnValidation(null) and
        /// HideValidationFrames can restore it.
        /// </summary>
        protected virtual void Awake()
        {
            _titleColor = txtTitle.color;
        }

        /// <summary>
        /// Initialize this input field
        /// </summary>
        /// <param name="pTitle">The text displayed as the title above it.</param>
        /// <param name="pPlaceHolder">The text displayed as a hint, if the input field has no content.</param>
        /// <param name="isPassword"></param>
        public void Initialize(string pTitle, string pPlaceHolder, bool isPassword = false)
        {
            _cachedTitle = pTitle;
            txtTitle.text = pTitle;
            ((TextMeshProUGUI)_inputField.placeholder).text = pPlaceHolder;
            IsPasswordField = isPassword;
        }

        /// <summary>
        /// Update the texts of this input field
        /// </summary>
        /// <param name="pTitle">The text displayed as the title above it.</param>
        /// <param name="pPlaceHolder">The text displayed as a hint, if the input field has no content.</param>
        public void UpdateText(string pTitle, string pPlaceHolder, bool pRevalidateError = true)
        {
            _cachedTitle = pTitle;
            txtTitle.text = pTitle;
            ((TextMeshProUGUI)_inputField.placeholder).text = pPlaceHolder;
            if (pRevalidateError)
            {
                // Null and empty both count as no error, so a field that was never validated, or
                // whose last error was empty, is shown as validated here.
                OnValidation(_currentError.IsNullOrEmpty() ? null : _currentError);
            }
        }


        public void HideValidationFrames()
        {
            txtTitle.text = _cachedTitle;
            txtTitle.color = _titleColor;
            _validatedFrame.SetActive(false);
            _errorFrame.SetActive(false);
        }

        public void OnValidation(string pErrorMessage = null)
        {
            // Any non-null message, including an empty string, counts as an error: "" turns on the
            // error frame and leaves the title blank.
            _validatedFrame.SetActive(pErrorMessage == null);
            _errorFrame.SetActive(pErrorMessage != null);
            if (pErrorMessage != null)
            {
                txtTitle.color = _errorColor;
                txtTitle.text = pErrorMessage;
            }
            else
            {
                txtTitle.color = _titleColor;
                txtTitle.text = _cachedTitle;
            }
            _currentError = pErrorMessage;
        }

        public void TogglePasswordShow(bool isOn)
        {
            if (isOn)
            {
                _inputField.inputType = TMP_InputField.InputType.Password;
            }
            else
            {
                _inputField.inputType = TMP_InputField.InputType.Standard;
            }
            // Setting the toggle keeps it in step when this method is called from code;
            // ForceLabelUpdate redraws the text so the masking changes at once, not on the next
            // edit.
            _visibilityToggle.isOn = isOn;
            inputField.ForceLabelUpdate();
        }
    }
}
