/*
 * Preference storage contract with two key styles: EPreferenceKey members and raw strings.
 * Enum-key reads take optional defaults, and enum-key writes exist only as WithSync variants.
 * String keys use plain setters instead.
 */
using ElroRia.RockyCore.Preferences.Enums;

namespace ElroRia.RockyCore.Preferences.PlatformHandlers
{
    public interface IAccountPreferenceHandler
    {
        void DeleteAll();

        void DeleteKey(EPreferenceKey key);

        bool HasKey(EPreferenceKey key);

        void Save();

        /// <summary>
        /// The decrypted flag defaults to true, matching the encrypted default on
        /// SetStringWithSync.
        /// </summary>
        string GetString(EPreferenceKey key, string defaultValue = "", bool decrypted = true);

        int GetInt(EPreferenceKey key, int defaultValue = 0);

        float GetFloat(EPreferenceKey key, float defaultValue = 0.0f);

        void SetStringWithSync(EPreferenceKey key, string value, bool encrypted = true);

        void SetIntWithSync(EPreferenceKey key, int value);

        void SetFloatWithSync(EPreferenceKey key, float value);

        /// <summary>
        /// The string-key overloads have no default parameters, so callers must pass a default
        /// value every time.
        /// </summary>
        bool HasKey(string key);

        void SetString(string key, string value);

        void SetInt(string key, int value);

        void SetFloat(string key, float value);

        string GetString(string key, string defaultValue);

        int GetInt(string key, int defaultValue);

        float GetFloat(string key, float defaultValue);

        void DeleteKey(string key);
    }
}
