/*
 * Each time the component is enabled, counts a TextMeshPro label from countFrom to countTo over
 * duration, either in fixed steps or along a curve. Both modes end by writing countTo exactly.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils
{
	[RequireComponent(typeof(TextMeshProUGUI))]
	public class TimedTextCounter : MonoBehaviour
	{		
		[SerializeField]
		private float duration = 0;
		[SerializeField]
		private int countFrom = 0;
		[SerializeField]
		private int countTo = 0;
		[SerializeField]
		private bool useStep = true;

		[SerializeField]
		private int step = 1;

		[SerializeField]
		private AnimationCurve animCurve = AnimationCurve.Linear(0, 0, 1, 1);

		private TextMeshProUGUI textField;

		private void Awake()
		{
			textField = GetComponent<TextMeshProUGUI>();
		}

		private void OnEnable()
		{
			StopCoroutine(AnimateWithStep());
			StopCoroutine(AnimateWithCurve());

			if (useStep)
			{
				StartCoroutine(AnimateWithStep());
			}
			else
			{
				StartCoroutine(AnimateWithCurve());
			}
		}

		private IEnumerator AnimateWithCurve()
		{
			float timer = 0f;

			while (timer <= duration)
			{
				// With duration 2, timer 1 and the linear default curve, t is 0.5, so counting 0
				// to 100 shows 50. The int cast truncates toward zero.
				var t = animCurve.Evaluate(timer / duration);
				var counter = (int)Mathf.Lerp(countFrom, countTo, t);

				textField.text = counter.ToString();

				timer += Time.deltaTime;
				yield return null;
			}

			textField.text = countTo.ToString();
		}
		private IEnumerator AnimateWithStep()
		{
			int sign = countFrom <= countTo ? 1 : -1;

			int diff = Mathf.Abs(countFrom - countTo);
			float stepsToFinish = (float)diff / (float)step;

			// Counting 0 to 10 with step 2 over duration 1 gives 5 steps and a delay of 0.2. The
			// timer advances by the delay once per frame instead of by real time, so about six
			// frames show 0, 2, 4, 6, 8, 10.
			float delay = duration / stepsToFinish;
			float timer = 0f;

			int counter = countFrom;

			while (timer <= duration)
			{
				textField.text = counter.ToString();

				counter += step * sign;
				timer += delay;
				yield return null;
			}

			textField.text = countTo.ToString();
		}
	}
}
