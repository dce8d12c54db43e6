/*
 * Holds the active localization language and the device's currency conversion. Init runs after
 * injection: it works out the device culture code, loads the supported culture codes from the
 * loca_shared bundle, and chooses the current language from the saved account preference, then the
 * system language, then the first supported code. UpdateData indexes balancing rows by currency,
 * and GetValueInUsersCurrency uses the row for the device code. ChangeLanguage announces a switch
 * through InitLocaSignal.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Localization.Config;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Models
{
    public class LocaModel : IBalancingModel<List<BalancingCurrencyTransition>>
    {
        /// <summary>
        /// Supported culture codes; the first entry is the fallback language.
        /// </summary>
        private AvailableLanguages availableLanguages;
        /// <summary>
        /// Keyed by each row's currency field; this stays null until UpdateData runs.
        /// </summary>
        private Dictionary<string, BalancingCurrencyTransition> currencyExchangeRates;

        [Inject]
        public AssetBundleModel AssetBundleModel {get;set;}

        [Inject]
        public InitLocaSignal InitLocaSignal {get;set;}

        [Inject]
        public ConstantBalancingModel ConstantBalancingModel {get;set;}

        public string CurrentLanguage
        {
            get;
            private set;
        }

        public string DeviceCountryCode
        {
            get;
            private set;
        }

        [PostConstruct]
        public void Init()
        {
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            // An invariant culture has no region, so the Unity system language is mapped instead;
            // that mapping can only yield five codes.
            if (ci.Equals(CultureInfo.InvariantCulture))
            {
                DeviceCountryCode = LanguageCodeConverters.UnityToISO(Application.systemLanguage);
            }
            else
            {
                DeviceCountryCode = ci.Name;
            }

            //load our supported languages
            availableLanguages = AssetBundleModel.Get<AvailableLanguages>(ResourcePathGenerator.GetLocaSettings(), "loca_shared");

            //get the loaded language
            CurrentLanguage = Things.Get<IAccountPreferenceModel>().GetString(EPreferenceKey.AccountLanguage, string.Empty, true);

            //check if language is empty, if this is the case, init it with the current system language
            if (string.IsNullOrEmpty(CurrentLanguage))
            {
                CurrentLanguage = LanguageCodeConverters.UnityToISO(Application.systemLanguage);
            }
            // This catches both a saved language that is no longer listed and a system-language
            // guess that never was. cultureCodes must not be empty, or index 0 throws.
            if (!IsLanguageSupported(CurrentLanguage)) //check if the language is still supported
            {   //nope, switch to default
                CurrentLanguage = availableLanguages.cultureCodes[0];
            }
        }

        public void UpdateData(List<BalancingCurrencyTransition> newData)
        {
            // The table is rebuilt from scratch on each call; a currency that appears twice in
            // newData makes Dictionary.Add throw ArgumentException.
            currencyExchangeRates = new Dictionary<string, BalancingCurrencyTransition>(newData.Count);
            for (int i = 0; i < newData.Count; i++)
            {
                BalancingCurrencyTransition cEntry = newData[i];
                currencyExchangeRates.Add(cEntry.currency, cEntry);
            }
        }

        public string[] GetAvailableLanguages()
        {
            return availableLanguages.cultureCodes;
        }

        public bool IsLanguageSupported(string languageCode)
        {
            for (int i = 0; i < availableLanguages.cultureCodes.Length; i++)
            {
                string cCode = availableLanguages.cultureCodes[i];
                if (cCode.Equals(languageCode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unsupported codes are ignored, with no signal and no error.
        /// </summary>
        public void ChangeLanguage(string languageCode)
        {
            if (IsLanguageSupported(languageCode))
            {
                CurrentLanguage = languageCode;
                InitLocaSignal.Dispatch();
            }
        }

        /// <summary>
        /// UpdateData must run first. For example, device "de-DE" with a transition of 0.9 turns
        /// 2.00 into 1.80; a device code with no row returns the price unchanged.
        /// </summary>
        public float GetValueInUsersCurrency(float basePrice)
        {
            BalancingCurrencyTransition item;
            if (currencyExchangeRates.TryGetValue(DeviceCountryCode, out item))
            {
                return basePrice * item.transition;
            }
            else
            {
                return basePrice;
            }
        }

        public string[] GetSupportedAllianceLanguageOptionsList {get { return ConstantBalancingModel.SupportedAllianceLanguageOptionsList; }}
    }
}
