/*
 * Shows the translation of one serialized text ID; an empty ID produces an empty text. textID is
 * protected so that subclasses can format it themselves.
 */
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Components
{
	public class LocalizeTextComponent : ALocalizeTextComponent
	{
		#region --------------------------------------------------- Fields
		[SerializeField]
		protected string textID;
		#endregion

		protected override void Awake()
		{
			base.Awake();

			if(string.IsNullOrEmpty(textID))
			{
			}
		}

		public override void UpdateLocalizeText()
		{
			string localizeText = string.Empty;

			if(!string.IsNullOrEmpty(textID))
			{
				localizeText = Localize.Text(textID);

				// The text is treated as untranslated when the result equals the ID, or when the
				// ID equals the result followed by "|".
				if (textID == localizeText || textID == localizeText + "|")
				{
					LogTranslationWarning(textID);
				}
			}

			UpdateTextFields(localizeText);
		}
	}
}
