/*
 * Maps language identifiers between the forms the game needs: a Unity SystemLanguage becomes a
 * culture code, and a culture code becomes a localization text key, a two-letter shop code, or one
 * of three support page links. Each mapping is a switch with no shared state, so the methods can
 * be called in any order. Matching is exact and case-sensitive, and codes with no case fall to a
 * default.
 */
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Helpers
{
    public static class LanguageCodeConverters
    {
        /// <summary>
        /// Only five languages are covered; every other SystemLanguage, including Unknown, maps to
        /// en-US. Portuguese always yields the Brazilian code pt-BR.
        /// </summary>
        public static string UnityToISO(SystemLanguage lang)
        {
            switch (lang)
            {
                case SystemLanguage.German:
                    return "de-DE";

                case SystemLanguage.Dutch:
                    return "nl-NL";

                case SystemLanguage.Portuguese:
                    return "pt-BR";

                case SystemLanguage.Polish:
                    return "pl-PL";

                default:
                    return "en-US";
            }
        }

        /// <summary>
        /// The cases mix three spellings: region-qualified codes such as "fr-FR", bare codes such
        /// as "ja", and underscore codes such as "zh_cn", so "zh-CN" or "fr" match nothing. The
        /// five codes UnityToISO can return get settings_dialog_button keys, and the rest get
        /// language_native keys. Both "nl-NL" and "nl" have entries, but they lead to different
        /// keys.
        /// </summary>
        public static string ISOToTextID(string isoCode)
        {
            switch (isoCode)
            {
                case "nl-NL":
                    return "settings_dialog_button_language_dutch";
                case "pl-PL":
                    return "settings_dialog_button_language_polish";
                case "en-US":
                    return "settings_dialog_button_language_english";
                case "ar-AR":
                    return "language_native_ar";
                case "bg-BG":
                    return "language_native_bg";
                case "cs-CZ":
                    return "language_native_cs";
                case "da-DK":
                    return "language_native_da";
                case "de-DE":
                    return "settings_dialog_button_language_german";
                case "el-GR":
                    return "language_native_el";
                case "en":
                    return "language_native_en";
                case "es-ES":
                    return "language_native_es";
                case "fi-FI":
                    return "language_native_fi";
                case "fr-FR":
                    return "language_native_fr";
                case "hu-HU":
                    return "language_native_hu";
                case "it-IT":
                    return "language_native_it";
                case "ja":
                    return "language_native_ja";
                case "ko":
                    return "language_native_ko";
                case "nl":
                    return "language_native_nl";
                // The key suffix differs from the code here: "nb-NO" gives language_native_no.
                case "nb-NO":
                    return "language_native_no";
                case "pl":
                    return "language_native_pl";
                case "pt-BR":
                    return "settings_dialog_button_language_portuguese";
                case "ro-RO":
                    return "language_native_ro";
                case "ru":
                    return "language_native_ru";
                case "sk-SK":
                    return "language_native_sk";
                case "sv-SE":
                    return "language_native_sv";
                case "tr-TR":
                    return "language_native_tr";
                case "zh_cn":
                    return "language_native_zh_cn";
                case "zh_tw":
                    return "language_native_zh_tw";
            }

            // A miss is logged rather than thrown, and callers receive an empty string, so they
            // must handle an empty key.
            LoggerUtil.LogError(LoggerTags.Localization, "Can't find a text ID for the language ISO code: " + isoCode);
            return string.Empty;
        }

        /// <summary>
        /// The shop only uses 2 characters to describe a language.
        /// </summary>
        /// <param name="isoCode"></param>
        /// <returns>ISO code</returns>
        public static string ISOToPELSALIAShop(string isoCode)
        {
            // Keeps the first two characters whatever the separator: "pt-BR" gives "pt" and
            // "zh_tw" gives "zh". A null code throws NullReferenceException, and a code shorter
            // than two characters throws ArgumentOutOfRangeException.
            return isoCode.Substring(0, 2);
        }

        /// <summary>
        /// Dutch and Polish are accepted in both region-qualified and bare form, but German and
        /// Portuguese only in qualified form. So "de", "pt", en-US, unknown codes and null all
        /// reach the default.
        /// </summary>
        public static string ISOToTermsOfUse(string pISOLang)
        {
            switch (pISOLang)
            {
                case "nl-NL": return "https://www.publisher.example/terms_nl/";
                case "nl": return "https://www.publisher.example/terms_nl/";
                case "pl-PL": return "https://www.publisher.example/terms_pl/";
                case "pl": return "https://www.publisher.example/terms_pl/";
                case "de-DE": return "https://www.publisher.example/terms_de/";
                case "pt-BR": return "https://www.publisher.example/terms_pt/";
                default: return "https://www.publisher.example/terms_en/";
            }
        }

        /// <summary>
        /// Matches the same codes as ISOToTermsOfUse, case for case.
        /// </summary>
        public static string ISOToPrivacyPolicy(string pISOLang)
        {
            switch (pISOLang)
            {
                case "nl-NL": return "https://www.publisher.example/terms_nl/#privacy";
                case "nl": return "https://www.publisher.example/terms_nl/#privacy";
                case "pl-PL": return "https://www.publisher.example/terms_pl/#privacy";
                case "pl": return "https://www.publisher.example/terms_pl/#privacy";
                case "de-DE": return "https://www.publisher.example/terms_de/#privacy";
                case "pt-BR": return "https://www.publisher.example/terms_pt/#privacy";
                default: return "https://www.publisher.example/terms_en/#privacy";
            }
        }

        /// <summary>
        /// Uses the same matching as the two link methods above; only the language value in the
        /// query changes.
        /// </summary>
        public static string ISOToCustommerSupport(string pISOLang)
        {
            switch (pISOLang)
            {
                case "nl-NL": return "https://support.publisher.example/?lang=nl&g=25";
                case "nl": return "https://support.publisher.example/?lang=nl&g=25";
                case "pl-PL": return "https://support.publisher.example/?lang=pl&g=25";
                case "pl": return "https://support.publisher.example/?lang=pl&g=25";
                case "de-DE": return "https://support.publisher.example/?lang=de&g=25";
                case "pt-BR": return "https://support.publisher.example/?lang=pt&g=25";
                default: return "https://support.publisher.example/?lang=en&g=25";
            }
        }
    }
}
