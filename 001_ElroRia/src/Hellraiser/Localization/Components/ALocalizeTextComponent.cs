/*
 * Base class for components that write one localized string into the text components on the same
 * GameObject: a UI Text, a TextMeshPro text and a TextMesh. Awake caches whichever of the three
 * are present. Subclasses compute the string in UpdateLocalizeText, which runs on every enable,
 * and pass it to UpdateTextFields.
 */
using Core.Localization;
using ElroRia.SimpleLogger;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.Localization.Components
{
	public abstract class ALocalizeTextComponent : MonoBehaviour
	{
		#region ----------------------------------------------------- Fields

		private Text currentText;
		private TMPro.TMP_Text currentTextTMP;
		private TextMesh currentTextMesh;

		#endregion

		#region ------------------------------------------- Abstract methods

		public abstract void UpdateLocalizeText();

		#endregion

		#region ---------------------------------------------- Virtual methods

		protected virtual void Awake()
		{
			currentText = GetComponent<Text>();
			currentTextTMP = GetComponent<TMPro.TMP_Text>();
			currentTextMesh = GetComponent<TextMesh>();

			bool hasAnyText = currentText || currentTextTMP || currentTextMesh;

			if (!hasAnyText)
			{
			}
		}

		/// <summary>
		/// Unity calls Awake before the first OnEnable, so the cached components are ready here.
		/// The text is computed again on every re-enable.
		/// </summary>
		public virtual void OnEnable()
		{
			UpdateLocalizeText();
		}

		#endregion

		#region -------------------------------------------- Protected methods

		/// <summary>
		/// The same string goes to each component found in Awake. If none was found, the call
		/// changes nothing.
		/// </summary>
		protected virtual void UpdateTextFields(string text)
		{
			if(currentText != null)
			{
				currentText.text = text;
			}

			if (currentTextTMP != null)
			{
				currentTextTMP.text = text;
			}

			if (currentTextMesh != null)
			{
				currentTextMesh.text = text;
			}
		}

		protected void LogTranslationWarning(string textID)
		{
		}

		#endregion
	}
}
