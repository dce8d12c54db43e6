using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// Holds config for common dialog components.
    /// </summary>
    [Serializable]
    public class DialogBaseConfig
    {
        public TextMeshProUGUI Title;
    }

    /// <summary>
    /// Holds config for button dialog components.
    /// </summary>
    [Serializable]
    public class ButtonConfig
    {
        /// <summary>
        /// Serializable so these groups show as nested fields in the inspector of any dialog
        /// holding them.
        /// </summary>
        public Button Button;
        public TextMeshProUGUI Label;
    }

    /// <summary>
    /// Holds config for slider dialog components.
    /// </summary>
    [Serializable]
    public class SliderConfig
    {
        public Slider Slider;
        /// <summary>
        /// This label is a UnityEngine.UI Text, unlike the TextMeshPro labels above.
        /// </summary>
        public Text Label;
    }
}
