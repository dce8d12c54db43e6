/*
 * Fades a TextMeshPro label's color once, from one serialized color to another, starting a short
 * delay after Start.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Utils
{
	public class TextColorAnimatorHelper : MonoBehaviour
    {
        [SerializeField] private Color from;
        [SerializeField] private Color to;
        [SerializeField] private float duration = 0.5f;
        [SerializeField] private float startDelay = 0.2f;

        private void Start()
        {
            var textField = GetComponent<TextMeshProUGUI>();
            StopAllCoroutines();
            StartCoroutine(Animate(textField));
        }

        private IEnumerator Animate(TextMeshProUGUI field)
        {
            yield return new WaitForSeconds(startDelay);
            
            // Each frame lerps all four channels by elapsed/duration, so with a duration of 0.5
            // the color is halfway at 0.25 s. Time.deltaTime is scaled, so a zero timeScale halts
            // the fade, and a duration of zero skips the loop.
            var elapsedTime = 0f;
            while (elapsedTime < duration)
            {
                var r = Mathf.Lerp(@from.r, @to.r, (elapsedTime / duration));
                var g = Mathf.Lerp(@from.g, @to.g, (elapsedTime / duration));
                var b = Mathf.Lerp(@from.b, @to.b, (elapsedTime / duration));
                var a = Mathf.Lerp(@from.a, @to.a, (elapsedTime / duration));
                field.color = new Color(r, g, b, a);
                elapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

        }
    }
}
