/*
 * Exposes the account preference model to the developer console. Register hands this static class
 * to the command handler system, which picks up the methods marked CommandHandler, and stores the
 * model that every handler calls. Each handler forwards one call with an EPreferenceKey key and
 * logs the result with Debug.Log. Register must run before any command is used.
 */
using System;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using UnityEngine;
using Opencoding.CommandHandlerSystem;

namespace ElroRia.RockyCore.Preferences.Console
{
    public static class PreferencesConsoleCommands
    {
        /// <summary>
        /// Set once by Register and shared by every handler; it stays null until then.
        /// </summary>
        private static IAccountPreferenceModel preferenceModel;
        
        public static void Register(IAccountPreferenceModel preferences)
        {
            // Registration goes by type only. The handlers are static and read the field when they
            // are called, so setting the model after registering is enough.
            CommandHandlers.RegisterCommandHandlers(typeof(PreferencesConsoleCommands));
            preferenceModel = preferences;
        }

        #region Handler methods
        [CommandHandler(Description = "Sets a preference string key/value pair")]
        public static void Prefs_SetString(EPreferenceKey key, string value)
        {
            // Goes through the model's sync write, which stores the value scrambled by default.
            preferenceModel.SetStringWithSync(key, value);
            Debug.Log("'" + key + "' set to '" + value + "'");
        }

        [CommandHandler(Description = "Sets a preference int key/value pair")]
        public static void Prefs_SetInt(EPreferenceKey key, int value)
        {
            // The model stores ints as strings, so Prefs_GetString on the same key shows them as
            // well; for example, 5 is kept as "5".
            preferenceModel.SetIntWithSync(key, value);
            Debug.Log("'" + key + "' set to '" + value + "'");
        }

        [CommandHandler(Description = "Sets a preference float key/value pair")]
        public static void Prefs_SetFloat(EPreferenceKey key, float value)
        {
            preferenceModel.SetFloatWithSync(key, value);
            Debug.Log("'" + key + "' set to '" + value + "'");
        }
        
        [CommandHandler(Description = "Prints the value of a string preference key/value pair")]
        public static void Prefs_GetString(EPreferenceKey key)
        {
            String val = preferenceModel.GetString(key);
            Debug.Log("'" + key + "' = '" + val + "'");
        }

        [CommandHandler(Description = "Prints the value of an int preference key/value pair")]
        public static void Prefs_GetInt(EPreferenceKey key)
        {
            // Stored text that does not parse as an int prints the model's default of 0 instead.
            int val = preferenceModel.GetInt(key);
            Debug.Log("'" + key + "' = '" + val + "'");
        }

        [CommandHandler(Description = "Prints the value of a float preference key/value pair")]
        public static void Prefs_GetFloat(EPreferenceKey key)
        {
            float val = preferenceModel.GetFloat(key);
            Debug.Log("'" + key + "' = '" + val + "'");
        }

        [CommandHandler(Description = "Deletes all preference key/value pairs")]
        public static void Prefs_DeleteAll()
        {
            // With the base handler this also writes to disk at once, and it leaves nothing
            // pending for Prefs_Save.
            preferenceModel.DeleteAll();
            Debug.Log("Preferences deleted.");
        }

        [CommandHandler(Description = "Deletes a preference key/value pair")]
        public static void Prefs_DeleteKey(EPreferenceKey key)
        {
            preferenceModel.DeleteKey(key);
            Debug.Log("Preference '" + key + "' deleted.");
        }

        [CommandHandler(Description = "Prints if a preference key/value pair exists or not")]
        public static void Prefs_HasKey(EPreferenceKey key)
        {
            Debug.Log("Key '" + key + "' " + (preferenceModel.HasKey(key) ? "exists" : "does NOT exist"));
        }

        [CommandHandler(Description = "Saves all set preference key/value pairs")]
        public static void Prefs_Save()
        {
            // With the base handler this writes only when a set or delete has happened since the
            // last save or delete-all.
            preferenceModel.Save();
            Debug.Log("Preferences saved.");
        }

        [CommandHandler(Description = "Lists all existing keys from the PreferenceKey enum")]
        public static void Prefs_ListKeys()
        {
            Debug.Log("PreferenceKey Values:");
            // Lists the enum's names, not the stored entries, so every key is shown whether or not
            // it holds a value.
            Array values = Enum.GetValues(typeof(EPreferenceKey));
            foreach (EPreferenceKey val in values)
            {
                Debug.Log(val.ToString());
            }
        }
    }
    #endregion
}
