/*
 * Exposes a serialized Unity Slider and lets callers restyle its fill by reading and writing the
 * sprite and tint of a separate fill Image. Both properties pass straight through to that Image,
 * so it must be assigned in the Inspector.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class CustomizableSlider : MonoBehaviour
    {
        [SerializeField]
        private Image fillImage;

        [SerializeField]
        private Slider slider;

        public Slider Slider => slider;

        public Sprite FillTexture
        {
            get
            {
                return fillImage.sprite;
            }
            set
            {
                fillImage.sprite = value;
            }
        }

        public Color FillColor
        {
            get
            {
                return fillImage.color;
            }
            set
            {
                fillImage.color = value;
            }
        }
    }
}
