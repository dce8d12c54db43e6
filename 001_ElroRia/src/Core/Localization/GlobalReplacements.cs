/*
 * Ordered token replacements; Localize exposes them as IGlobalReplacements, applies them to each
 * translated text and clears them on Dispose.
 */
using System.Collections.Generic;

namespace Core.Localization
{
	public interface IGlobalReplacements
	{
		void Add(string pToken, string pReplacement);
	}

	/// <summary>
	/// Tokens replaced in every translated text, in the order they were added.
	/// </summary>
	internal class GlobalReplacements : IGlobalReplacements
	{
		private readonly List<KeyValuePair<string, string>> _replacements = new List<KeyValuePair<string, string>>();

		public void Add(string pToken, string pReplacement)
		{
			_replacements.Add(new KeyValuePair<string, string>(pToken, pReplacement));
		}

		public void Clear()
		{
			_replacements.Clear();
		}

		public string Apply(string pText)
		{
			// Each pass works on the previous result: adding "{A}" to "{B}" and then "{B}" to "x"
			// turns "{A}" into "x".
			for (int i = 0; i < _replacements.Count; i++)
			{
				pText = pText.Replace(_replacements[i].Key, _replacements[i].Value);
			}
			return pText;
		}
	}
}
