/*
 * Downloads the translation bundle for LocaModel.CurrentLanguage, deserializes it and sets up
 * Localize again with it. Execute retains the command so it outlives the asynchronous download. It
 * is released only after a successful download has been processed. A failed download shows an
 * error popup whose callback runs StartLoad again, and the command stays retained while that
 * happens. After Init, the global markup tokens are registered, and LanguageUpdatedCallback is
 * dispatched only if Init reported success.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Localization.Constants;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using Core.Localization;
using System;
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Helpers.Factories;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization
{
	public class InitLocaSignal : strange.extensions.signal.impl.Signal { }
	public class InitLocaCommand : Command
	{
	#region -------------------------------------------------- Injects

		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		[Inject]
		public LocaModel LocaModel { get; set; }

		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }
		#endregion

		#region ------------------------------------------- Abstract Methods
		public override void Execute ()
		{
			// Retain keeps this command alive past Execute; the matching Release is at the end of
			// OnDownloadComplete.
			this.Retain();
			DataProviders.Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.LOCALIZATION_LOADING_START);
			StartLoad();
		}

		private void StartLoad()
		{
			string language = LocaModel.CurrentLanguage;
			// The tracking language is updated on every attempt, including retries from the error
			// popup.
			DataProviders.Things.Get<TrackingModel>().CurrentLanguage = language;
			string locaABName = ResourcePathGenerator.GetTranslationABName(language);
			MultiPromise translatablePromise = AssetBundleModel.DownloadAssets(locaABName);
			translatablePromise.Then(OnDownloadComplete).Fail(OnTranslationDownloadFailed);
			// The promise is passed to listeners with its success and failure handlers already
			// attached.
			GeneralCallbacks.LocaLanguageLoadingStartCallback.Dispatch(translatablePromise);
		}

		private void OnTranslationDownloadFailed(Exception ex)
		{
			string exce = "Failed to load translation data!\n" + ex;

			short errorCode = -2;
			string err = "LOCA_NOT_LOADABLE (" + errorCode + "): " + exce;
			
			LoggerUtil.LogError(LoggerTags.LOCALIZATION | LoggerTags.ASSET_BUNDLES, errorCode, err);

			// StartLoad reads CurrentLanguage again, so a retry downloads whatever language is
			// current when OK is pressed.
			ErrorPopupVO view = new ErrorPopupVO(errorCode, StartLoad);
			UiManager.Show(UiElementNames.ERROR_POPUP, view);
		}

		private void OnDownloadComplete()
		{
			// The asset is looked up under the language code, inside the bundle whose name is
			// derived from that code.
			TextAsset textAsset = AssetBundleModel.Get<TextAsset>(LocaModel.CurrentLanguage, ResourcePathGenerator.GetTranslationABName(LocaModel.CurrentLanguage));

			byte[] bytes =  textAsset.bytes;
			string culture = string.Empty;
			LanguageVersion version;
			System.Collections.Generic.IDictionary<string, string> translations; 

			BinarySerializer.Deserialize(bytes, out culture, out version, out translations);

			// An earlier Localize setup, for example one made from shipped data, is disposed
			// before Init runs again.
			if (Localize.IsInitialized)
			{
				Localize.Dispose();
			}
			bool localizationInitialized = Localize.Init(translations, LocaModel.CurrentLanguage, version, new SimpleFormatter());
			Localize.DebugModeActive = false;

			// Registered before LanguageUpdatedCallback fires, so texts that refresh on that
			// callback already see the tokens.
			SetGlobaleReplacements();

			DataProviders.Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.LOCALIZATION_LOADING_END);

			if(localizationInitialized)
			{
				GeneralCallbacks.LanguageUpdatedCallback.Dispatch();
			}
			else
			{
				// An Init failure is only logged with code -20. No popup is shown,
				// LanguageUpdatedCallback is not sent, and the command is still released below.
				short errorCode = -20;

				string err = "LOCA_NOT_INITIALIZABLE (" + errorCode + "): There is an error while initializing the Loca module!";
				
				LoggerUtil.LogError(LoggerTags.GENERAL, errorCode, err);
			}
			this.Release();
		}

		/// <summary>
		/// Maps placeholder tokens to TextMeshPro rich text. The "{STRnn}" tokens wrap the star
		/// sprite in a size tag. The "{SIZEnn}" tokens open a size that "{SIZE_END}" closes, and
		/// "{COLOR_END}" closes a color tag.
		/// </summary>
		private void SetGlobaleReplacements()
		{
			IGlobalReplacements replacements = Localize.GlobalReplacements;
            // The key is a backslash followed by n, two characters, and it becomes a real line
            // break.
            replacements.Add("\\n", "\n");
			replacements.Add("{B}", "<b>");
			replacements.Add("{B_END}", "</b>");
			
			replacements.Add("{STR}", "<sprite name=inline_icons_star>");
			replacements.Add("{ADVENTURE_STAR}", "<sprite name=inline_icons_stagestar>");
			replacements.Add("{STR35}", "<size=35><sprite name=inline_icons_star></size>");
			replacements.Add("{STR40}", "<size=40><sprite name=inline_icons_star></size>");
			replacements.Add("{STR45}", "<size=45><sprite name=inline_icons_star></size>");
			replacements.Add("{STR50}", "<size=50><sprite name=inline_icons_star></size>");
			replacements.Add("{STR55}", "<size=55><sprite name=inline_icons_star></size>");
			replacements.Add("{STR60}", "<size=60><sprite name=inline_icons_star></size>");

			// The gem token is built from the icon name, so a name X gives "<sprite name=X>".
			string gemsIcon = UserInterfaces.Common.Helper.CurrencyHelper.GetInlineIconName((int)Account.VOs.Currency.EType.RED_GEM);
			string gemsString = string.Format("<sprite name={0}>", gemsIcon);
			replacements.Add("{CURRENCY_ICON_2}", gemsString);
			
			replacements.Add("{SIZE2}", "<size=2>");
			replacements.Add("{SIZE36}", "<size=36>");
			replacements.Add("{SIZE44}", "<size=44>");
			replacements.Add("{SIZE70}", "<size=70>");
			replacements.Add("{SIZE80}", "<size=80>");
			replacements.Add("{SIZE100}", "<size=100>");
			replacements.Add("{SIZE120}", "<size=120>");
			replacements.Add("{SIZE150}", "<size=150>");
			replacements.Add("{SIZE200}", "<size=200>");
			replacements.Add("{SIZE250}", "<size=250>");
			replacements.Add("{SIZE_END}", "</size>");

			replacements.Add("{COLOR_END}", "</color>");
		}
		#endregion
	}
}
