using System.Collections.Generic;
using System.Text;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.PlatformHandlers;


namespace ElroRia.RockyCore.Preferences.Model
{
    public class PreferenceModel : IAccountPreferenceModel, IAccountPreferenceHandler
    {
        private bool isSyncAllow;
        private bool isSyncing;

        public PreferenceModel()
        {
#if UNITY_IPHONE
            PreferenceHandler = new iOSPreferenceHandler();
#else
            PreferenceHandler = new AndroidPreferenceHandler();
#endif
        }

        public IAccountPreferenceHandler PreferenceHandler { get; set; }

        public bool IsSyncAllow { get { return isSyncAllow; } set { isSyncAllow = value; } }
        public bool IsSyncing { get { return isSyncing; } set { isSyncing = value; } }

        #region Checks

        public void DeleteAll()
        {
            PreferenceHandler.DeleteAll();
        }
        public void DeleteKey(EPreferenceKey key)
        {
            PreferenceHandler.DeleteKey(key);
        }
        public bool HasKey(EPreferenceKey key)
        {
            return PreferenceHandler.HasKey(key);
        }
        public void Save()
        {
            PreferenceHandler.Save();
        }
        public string GetString(EPreferenceKey key, string defaultValue = "", bool decrypted = true)
        {
            var tmpValue = PreferenceHandler.GetString(key, defaultValue, decrypted);
            return tmpValue;
        }
        public int GetInt(EPreferenceKey key, int defaultValue = 0)
        {
            var tmpValue = PreferenceHandler.GetString(key, string.Empty);
            if (tmpValue != null && !string.IsNullOrEmpty(tmpValue))
            {
                int intTmpValue;
                if (int.TryParse(tmpValue, out intTmpValue))
                {
                    return intTmpValue;
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                return PreferenceHandler.GetInt(key, defaultValue);
            }
        }
        public float GetFloat(EPreferenceKey key, float defaultValue = 0)
        {
            var tmpValue = PreferenceHandler.GetString(key, string.Empty);
            if (tmpValue != null && !string.IsNullOrEmpty(tmpValue))
            {
                float floatTmpValue;
                if (float.TryParse(tmpValue, out floatTmpValue))
                {
                    return floatTmpValue;
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                //old data type
                return PreferenceHandler.GetFloat(key, defaultValue);
            }
        }
        public bool GetBool(EPreferenceKey key, bool defaultValue = false)
        {
            var tmpValue = PreferenceHandler.GetString(key, string.Empty);
            if (!string.IsNullOrEmpty(tmpValue))
            {
                int intTmpValue;
                if (int.TryParse(tmpValue, out intTmpValue))
                {
                    return Int2Bool(intTmpValue);
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                var i = Bool2Int(defaultValue);
                var tmpIntValue = PreferenceHandler.GetInt(key, i);
                return Int2Bool(tmpIntValue);
            }
        }

        public string GetString(string key, string defaultValue)
        {
            return PreferenceHandler.GetString(key, defaultValue);
        }
        public int GetInt(string key, int defaultValue)
        {
            return PreferenceHandler.GetInt(key, defaultValue);
        }
        public float GetFloat(string key, float defaultValue)
        {
            return PreferenceHandler.GetFloat(key, defaultValue);
        }

        #endregion checks

        #region Sets
        public void SetStringWithSync(EPreferenceKey key, string value, bool encrypted = true)
        {
            PreferenceHandler.SetStringWithSync(key, value, encrypted);
        }
        public void SetIntWithSync(EPreferenceKey key, int value)
        {
            PreferenceHandler.SetStringWithSync(key, value + string.Empty);
        }
        public void SetFloatWithSync(EPreferenceKey key, float value)
        {
            PreferenceHandler.SetStringWithSync(key, value + string.Empty);
        }
        public void SetBoolWithSync(EPreferenceKey key, bool value)
        {
            PreferenceHandler.SetIntWithSync(key, Bool2Int(value));
        }
        public void SetBool(EPreferenceKey key, bool value)
        {
            var tmpValue = Bool2Int(value);
            PreferenceHandler.SetIntWithSync(key, tmpValue);
        }
        public void SetString(string key, string value)
        {
            PreferenceHandler.SetString(key, value);
        }
        public void SetInt(string key, int value)
        {
            PreferenceHandler.SetInt(key, value);
        }
        public void SetFloat(string key, float value)
        {
            PreferenceHandler.SetFloat(key, value);
        }
        #endregion

        public bool HasKey(string key)
        {
            return PreferenceHandler.HasKey(key);
        }
        public void DeleteKey(string key)
        {
            PreferenceHandler.DeleteKey(key);
        }

        public void ParseProperties(List<Property> properties)
        {
            LogParsedProperties(properties);

            for (var i = 0; i < properties.Count; i++)
            {
                var property = properties[i];
                if (property.key != EPreferenceKey.AccountEmail.ToString() &&
                    property.key != EPreferenceKey.AccountPassword.ToString() &&
                    property.key != EPreferenceKey.AccountHash.ToString() &&
                    property.key != EPreferenceKey.AccountPlayerName.ToString())
                {
                    SetString(properties[i].key, properties[i].value);
                }
            }
        }

        private void LogParsedProperties(List<Property> properties)
        {
            var msg = new StringBuilder("Prefs::ParseProperties()\n");
            for (int i = 0; i < properties.Count; ++i)
            {
                var property = properties[i];
                msg.AppendLine("\t" + property.key + " -> " + property.value);
            }
        }

        private bool Int2Bool(int value)
        {
            return value == 1;
        }
        private int Bool2Int(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
