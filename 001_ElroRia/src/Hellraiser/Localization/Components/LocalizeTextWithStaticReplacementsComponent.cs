/*
 * Translates textId with a fixed set of parameter and value pairs set in the inspector. The
 * replacement table is built again on every update.
 */
using System.Collections;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Components
{
	public class LocalizeTextWithStaticReplacementsComponent : ALocalizeTextComponent
	{
		#region --------------------------------------------------- Fields

		[SerializeField]
		private string textId;

		[SerializeField]
		private ReplacementGroup[] staticReplacement;

		#endregion

		#region ------------------------------------------- Abstract methods

		public override void UpdateLocalizeText()
		{
			Hashtable replacementTable = GetReplacementHashTable();
			string localizedText = Localize.Text(textId, replacementTable);

			UpdateTextFields(localizedText);
		}

		#endregion

		#region --------------------------------------------------- Helpers

		private Hashtable GetReplacementHashTable()
		{
			Hashtable table = new Hashtable();
			for (int i = 0; i < staticReplacement.Length; i++)
			{
				ReplacementGroup group = staticReplacement[i];
				// Hashtable.Add throws on a duplicate key. Two groups with the same parameter name
				// therefore make the update throw, and the text fields are not written.
				table.Add(group.replacementParameterName, group.replacementContent);
			}

			return table;
		}

		#endregion
	}

	/// <summary>
	/// One parameter name and the literal text that replaces it in the translation.
	/// </summary>
	[System.Serializable]
	class ReplacementGroup
	{
		public string replacementParameterName;
		public string replacementContent;
	}
}
