/*
 * A value stepper widget. The caller supplies the first display state and two callbacks. Each
 * previous or next click asks the matching callback for a new UIStepperConfig, then shows its
 * value and sets both buttons' interactable state from it. The widget stores no value of its own;
 * the callbacks own the current position.
 */
using System;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.UserInterface.Widgets
{
    /// <summary>
    /// A read-only snapshot of the text to show and whether each button can be pressed; a
    /// default-constructed one has a null value and both buttons disabled.
    /// </summary>
    public struct UIStepperConfig
    {
        public UIStepperConfig(string currentValue, bool nextButtonEnabled = true, bool previousButtonEnabled = true)
        {
            CurrentValue = currentValue;
            NextValueButtonEnabled = nextButtonEnabled;
            PreviousValueButtonEnabled = previousButtonEnabled;
        }

        public bool PreviousValueButtonEnabled { get; private set; }
        public bool NextValueButtonEnabled { get; private set; }

        public string CurrentValue { get; private set; }
    }

    public class UIStepper : Widget
    {
        [SerializeField]
        private TextMeshProUGUI descriptionTextField;

        [SerializeField]
        private TextMeshProUGUI displayedValueTextField;

        [SerializeField]
        private Button previousValueButton;

        [SerializeField]
        private Button nextValueButton;

        private Func<UIStepperConfig> getPreviousValue;
        private Func<UIStepperConfig> getNextValue;

        /// <summary>
        /// Both callbacks are required; a null one throws NullReferenceException on the first click
        /// of its button.
        /// </summary>
        public void Initialize(string descriptionText, UIStepperConfig initialValue, [NotNull] Func<UIStepperConfig> onPreviousValue, [NotNull] Func<UIStepperConfig> onNextValue)
        {
            descriptionTextField.text = descriptionText;
            displayedValueTextField.text = initialValue.CurrentValue;

            getPreviousValue = onPreviousValue;
            getNextValue = onNextValue;

            previousValueButton.interactable = initialValue.PreviousValueButtonEnabled;
            previousValueButton.onClick.AddListener(OnPreviousValue);

            nextValueButton.interactable = initialValue.NextValueButtonEnabled;
            nextValueButton.onClick.AddListener(OnNextValue);
        }

        private void OnNextValue()
        {
            ApplyConfig(getNextValue.Invoke());
        }

        private void OnPreviousValue()
        {
            ApplyConfig(getPreviousValue.Invoke());
        }

        /// <summary>
        /// Both buttons are set from each config, so a callback can re-enable the opposite button,
        /// e.g. when stepping back from the last value.
        /// </summary>
        private void ApplyConfig(UIStepperConfig newConfig)
        {
            displayedValueTextField.text = newConfig.CurrentValue;
            previousValueButton.interactable = newConfig.PreviousValueButtonEnabled;
            nextValueButton.interactable = newConfig.NextValueButtonEnabled;
        }
    }
}
