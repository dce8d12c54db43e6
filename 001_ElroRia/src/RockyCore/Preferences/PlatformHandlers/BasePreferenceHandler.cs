/*
 * Stores account preferences in Unity PlayerPrefs under keys prefixed with the default server's
 * name. Public enum-keyed methods handle the dirty flag and scrambling, then call protected
 * virtual hooks that platform subclasses can override to change where values go. String-keyed
 * methods go to PlayerPrefs directly, without scrambling. Save checks the dirty flag and DeleteAll
 * resets it, so a save with nothing pending does no write.
 */
using UnityEngine;

using ElroRia.Hellraiser.Net.Enums;
using ElroRia.RockyCore.Preferences.Encryption;
using ElroRia.RockyCore.Preferences.Enums;

namespace ElroRia.RockyCore.Preferences.PlatformHandlers
{
    public class BasePreferenceHandler : IAccountPreferenceHandler
    {
        /// <summary>
        /// True while an enum-keyed write or delete, or a string-keyed write, has not been saved;
        /// lets Save skip writes when nothing changed.
        /// </summary>
        private bool dirty;

        public void DeleteAll()
        {
            // The base deleteAll already saves, so the flag can be cleared here without a separate
            // Save.
            deleteAll();
            dirty = false;
        }

        public void DeleteKey(EPreferenceKey key)
        {
            dirty = true;
            deleteKey(key);
        }

        public bool HasKey(EPreferenceKey key)
        {
            return hasKey(key);
        }

        public void Save()
        {
            if (!dirty)
                return;

            save();
            dirty = false;
        }

        public string GetString(EPreferenceKey key, string defaultValue = "", bool decrypted = true)
        {
            string tmpValue = getString(key, defaultValue);
            // Values are unscrambled by default. When the key is missing, the default also passes
            // through Decrypt: an empty default stays empty, and a default that is not Base-64
            // comes back unchanged after a logged warning.
            return decrypted ? StringEncryption.Decrypt(tmpValue) : tmpValue;
        }
        public int GetInt(EPreferenceKey key, int defaultValue = 0)
        {
            return getInt(key, defaultValue);
        }
        public float GetFloat(EPreferenceKey key, float defaultValue = 0)
        {
            return getFloat(key, defaultValue);
        }

        public void SetStringWithSync(EPreferenceKey key, string value, bool encrypted = true)
        {
            dirty = true;
            // Encrypt falls back to the plain text if encoding throws, so a value can still be
            // stored unscrambled even when encrypted is true.
            var tmpValue = encrypted ? StringEncryption.Encrypt(value) : value;
            setString(key, tmpValue);
        }

        public void SetIntWithSync(EPreferenceKey key, int value)
        {
            // Ints and floats are stored as their scrambled ToString text in the string slot, not
            // with PlayerPrefs.SetInt or SetFloat. They must therefore be read back as strings and
            // parsed, as PreferenceModel does.
            SetStringWithSync(key, value.ToString());
        }
        public void SetFloatWithSync(EPreferenceKey key, float value)
        {
            SetStringWithSync(key, value.ToString());
        }

        /// <summary>
        /// The string-keyed methods skip scrambling; their writes mark dirty.
        /// </summary>
        public void SetString(string key, string value)
        {
            dirty = true;
            // Uses the same prefix as the enum-keyed hooks. A key name that matches an
            // EPreferenceKey member, such as "AccountEmail", writes the same entry the enum
            // methods use, but unscrambled.
            PlayerPrefs.SetString(Servers.DEFAULT_SERVER_ID.Name + key, value);
        }

        public void SetInt(string key, int value)
        {
            dirty = true;
            PlayerPrefs.SetInt(Servers.DEFAULT_SERVER_ID.Name + key, value);
        }

        public void SetFloat(string key, float value)
        {
            dirty = true;
            PlayerPrefs.SetFloat(Servers.DEFAULT_SERVER_ID.Name + key, value);
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);
        }

        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(Servers.DEFAULT_SERVER_ID.Name + key);
        }
        /// <summary>
        /// Unlike the enum-keyed DeleteKey, this leaves the dirty flag unchanged.
        /// </summary>
        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(Servers.DEFAULT_SERVER_ID.Name + key);
        }

        /// <summary>
        /// Hooks for platform subclasses. The base versions map straight onto PlayerPrefs with the
        /// server-name prefix.
        /// </summary>
        protected virtual bool hasKey(EPreferenceKey key)
        {
            return PlayerPrefs.HasKey(Servers.DEFAULT_SERVER_ID.Name + key);
        }
        protected virtual void deleteKey(EPreferenceKey key)
        {
            PlayerPrefs.DeleteKey(Servers.DEFAULT_SERVER_ID.Name + key);
        }

        protected virtual void save()
        {
            PlayerPrefs.Save();
        }
        protected virtual void deleteAll()
        {
            PlayerPrefs.DeleteAll();
            // Saved right away so the wipe reaches disk, since DeleteAll clears the dirty flag
            // afterwards.
            PlayerPrefs.Save();
        }

        protected virtual string getString(EPreferenceKey key, string defaultValue)
        {
            return PlayerPrefs.GetString(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);

        }
        protected virtual void setString(EPreferenceKey key, string value)
        {
            PlayerPrefs.SetString(Servers.DEFAULT_SERVER_ID.Name + key, value);
        }
        
        protected virtual int getInt(EPreferenceKey key, int defaultValue)
        {
            return PlayerPrefs.GetInt(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);
        }

        protected virtual float getFloat(EPreferenceKey key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(Servers.DEFAULT_SERVER_ID.Name + key, defaultValue);
        }
    }
}
