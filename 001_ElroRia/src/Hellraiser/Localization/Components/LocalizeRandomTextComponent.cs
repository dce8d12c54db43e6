/*
 * Shows the translation of one serialized text ID, picked at random each time the text is updated,
 * for example on every enable.
 */
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Components
{
	public class LocalizeRandomTextComponent : ALocalizeTextComponent
	{
		#region ---------------------------------------------------- Fields

		[SerializeField]
		private string[] textIDs;

		/// <summary>
		/// True when at least one entry in textIDs is non-empty. Without one, UpdateLocalizeText
		/// leaves the text fields untouched.
		/// </summary>
		private bool hasTextIDs;

		#endregion

		#region ---------------------------------------------- Virtual methods

		protected override void Awake()
		{
			base.Awake();

			for (int i = 0; i < textIDs.Length; i++)
			{
				if (string.IsNullOrEmpty(textIDs[i]))
				{
					continue;
				}

				hasTextIDs = true;
			}

			if(!hasTextIDs)
			{
			}
		}

		#endregion

		#region ----------------------------------------------- Implementations

		public override void UpdateLocalizeText()
		{
			if (!hasTextIDs)
			{
				return;
			}

			string localizeText = string.Empty;
			// The integer overload excludes the upper bound; three IDs give an index from 0 to 2.
			// Empty entries can still be picked, and they produce an empty text.
			int rand = Random.Range(0, textIDs.Length);
			string textID = textIDs[rand];

			if (!string.IsNullOrEmpty(textID))
			{
				localizeText = Localize.Text(textID);

				// A result equal to the ID itself is treated as a missing translation.
				if (localizeText == textID)
				{
					LogTranslationWarning(textID);
				}
			}
			UpdateTextFields(localizeText);
		}

		#endregion
	}
}
