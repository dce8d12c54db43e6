using System.Collections;
using System.Collections.Generic;

namespace Core.Localization
{
	/// <summary>
	/// Static text lookup shared by the whole client. Init loads one language's table; Text returns
	/// the translation of a text ID, or the ID itself when the table has no entry for it.
	/// </summary>
	public static class Localize
	{
		/// <summary>
		/// Appended to every text while DebugModeActive, so a missing entry shows as the ID plus this sign.
		/// </summary>
		public const string DebugSign = "|";

		private static IDictionary<string, string> _translations;
		private static SimpleFormatter _formatter = new SimpleFormatter();
		private static readonly GlobalReplacements _globalReplacements = new GlobalReplacements();

		public static bool IsInitialized { get; private set; }

		public static bool DebugModeActive { get; set; }

		public static bool AlwaysShowTextIds { get; set; }

		public static LanguageVersion LoadedVersion { get; private set; }

		/// <summary>
		/// Applied to every translated text after its own replacements. Cleared by Dispose.
		/// </summary>
		public static IGlobalReplacements GlobalReplacements
		{
			get { return _globalReplacements; }
		}

		/// <summary>
		/// Returns false, and changes nothing, while an earlier table is still loaded or when no table
		/// is given.
		/// </summary>
		public static bool Init(IDictionary<string, string> pTranslations, string pCulture, LanguageVersion pVersion, SimpleFormatter pFormatter)
		{
			if (IsInitialized || pTranslations == null)
			{
				return false;
			}
			_translations = pTranslations;
			_formatter = pFormatter ?? new SimpleFormatter();
			_formatter.SetCulture(pCulture);
			LoadedVersion = pVersion;
			IsInitialized = true;
			return true;
		}

		public static void Dispose()
		{
			_translations = null;
			_formatter = new SimpleFormatter();
			_globalReplacements.Clear();
			LoadedVersion = null;
			IsInitialized = false;
		}

		public static string Text(string pTextID)
		{
			return Text(pTextID, null);
		}

		/// <summary>
		/// Each key of pReplacements, e.g. "{VALUE}", is replaced in the text by its value.
		/// </summary>
		public static string Text(string pTextID, Hashtable pReplacements)
		{
			string lText;
			if (AlwaysShowTextIds || _translations == null || pTextID == null || !_translations.TryGetValue(pTextID, out lText))
			{
				lText = pTextID;
			}
			else
			{
				lText = _formatter.Replace(lText, pReplacements);
				lText = _globalReplacements.Apply(lText);
			}
			return DebugModeActive ? lText + DebugSign : lText;
		}

		public static string Number(double pValue, int numberOfDecimals = 0)
		{
			return _formatter.Number(pValue, numberOfDecimals);
		}

		/// <summary>
		/// pValue is a fraction: 0.125 shows as 12.5 percent.
		/// </summary>
		public static string Percentage(double pValue, int pDecimals = 0)
		{
			return _formatter.Percentage(pValue, pDecimals);
		}

		public static string Duration(double pSeconds)
		{
			return _formatter.Duration(pSeconds);
		}
	}
}
