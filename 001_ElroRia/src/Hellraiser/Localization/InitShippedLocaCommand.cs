/*
 * Sets up Localize synchronously from a translation file shipped in Resources, then dispatches
 * OnCachedLocaReady. The language comes from the stored account preference or the device language,
 * and falls back to the first supported code when no shipped file exists for it.
 */
using strange.extensions.command.impl;
using System.Collections.Generic;
using Core.Localization;
using UnityEngine;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Localization.Constants;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Localization
{
	public class InitShippedLocaCommand : Command
	{
		#region ---------------------------------------------------- Injects

		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		#endregion

		/// <summary>
		/// The chosen culture code. Execute sets it, and LoadShippedLocaFile passes it to
		/// Localize.Init.
		/// </summary>
		private string currentLanguage;
		#region ------------------------------------------- Abstract Methods
		public override void Execute()
		{
			this.Retain();
			// The first entry is the fallback in both checks below.
			string[] supportedButtonSrcTranslationLanguages = new string[]
			{
				"en-US",
				"pl-PL",
				"nl-NL",
				"de-DE",
				"pt-BR"
			};

			// A stored account language must match one of the codes above, or it falls back to the
			// first one, e.g. "fr-FR" becomes "en-US". Without a stored value, the device language
			// is used when a shipped file exists for it, else the first code.
			currentLanguage = DataProviders.Things.Get<IAccountPreferenceModel>().GetString(EPreferenceKey.AccountLanguage, string.Empty, true);
			// The preference lookup returns the empty default when no language is stored.
			if (string.IsNullOrEmpty(currentLanguage))
			{
				// internal devices
				currentLanguage = LanguageCodeConverters.UnityToISO(Application.systemLanguage);
			}
			else
			{
				// Amazon devices
				bool languageIsValid = false;
				for (int i = 0; i < supportedButtonSrcTranslationLanguages.Length; i++)
				{
					if(supportedButtonSrcTranslationLanguages[i] == currentLanguage)
					{
						languageIsValid = true;
						break;
					}
				}

				if (!languageIsValid)
				{
					currentLanguage = supportedButtonSrcTranslationLanguages[0];
				}
			}
			string locaABName = ResourcePathGenerator.GetTranslationABName(currentLanguage);
			// Resources.Load returns null when no asset is at that path, and then the first
			// supported code is loaded instead.
			if (Resources.Load<TextAsset>(locaABName) == null)
			{
				currentLanguage = supportedButtonSrcTranslationLanguages[0];
				locaABName = ResourcePathGenerator.GetTranslationABName(currentLanguage);
			}

			LoadShippedLocaFile(locaABName);
		}

		private void LoadShippedLocaFile(string pLocaFileAB)
		{
			TextAsset textAsset = Resources.Load<TextAsset>(pLocaFileAB);

			byte[] bytes = textAsset.bytes;
			string culture = string.Empty;
			LanguageVersion version;
			IDictionary<string, string> translations;

			// The culture read from the file is not used; currentLanguage is passed to Init
			// instead.
			BinarySerializer.Deserialize(bytes, out culture, out version, out translations);

			if (Localize.IsInitialized)
			{
				Localize.Dispose();
			}
			// Init's return value is not checked here, so OnCachedLocaReady is dispatched either
			// way.
			Localize.Init(translations, currentLanguage, version, new SimpleFormatter());
			Localize.DebugModeActive = false;

			OnLoadComplete();
		}
		#endregion
		#region ----------------------------------------------------- Helpers
		private void OnLoadComplete()
		{
			GeneralCallbacks.OnCachedLocaReady.Dispatch();
			// Balances the Retain in Execute. Everything before it runs synchronously, so the
			// command finishes within Execute.
			this.Release();
		}
		#endregion
	}
}
