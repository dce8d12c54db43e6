/*
 * Extends the account preference handler with bool getters and setters, two sync flags and an
 * inner handler that can be swapped. It also adds a method that parses a list of Property entries
 * into preferences.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.PlatformHandlers;

namespace ElroRia.RockyCore.Preferences.Model
{
    public interface IAccountPreferenceModel : IAccountPreferenceHandler
    {
        bool IsSyncAllow { get; set; }

        void ParseProperties(List<Property> properties);

        IAccountPreferenceHandler PreferenceHandler { get; set; }

        bool IsSyncing { get; set; }

        bool GetBool(EPreferenceKey key, bool defaultValue = false);

        void SetBool(EPreferenceKey key, bool value);

        void SetBoolWithSync(EPreferenceKey key, bool value);
    }
}
