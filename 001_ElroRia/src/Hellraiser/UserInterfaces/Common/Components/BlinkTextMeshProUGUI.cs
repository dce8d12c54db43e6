using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// While enabled, fades the text on this object out and in again, once per blinkDuration.
    /// Disabling it leaves the text fully opaque.
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class BlinkTextMeshProUGUI : MonoBehaviour
    {
        [SerializeField]
        private float blinkDuration = 1f;

        private TextMeshProUGUI text;
        private float elapsed;

        private void Awake()
        {
            text = GetComponent<TextMeshProUGUI>();
        }

        private void OnEnable()
        {
            elapsed = 0f;
        }

        private void Update()
        {
            elapsed += Time.unscaledDeltaTime;
            // Goes from 1 down to 0 and back up to 1 over one blinkDuration.
            SetAlpha(1f - Mathf.PingPong(elapsed * 2f / blinkDuration, 1f));
        }

        private void OnDisable()
        {
            SetAlpha(1f);
        }

        private void SetAlpha(float pAlpha)
        {
            Color lColor = text.color;
            lColor.a = pAlpha;
            text.color = lColor;
        }
    }
}
