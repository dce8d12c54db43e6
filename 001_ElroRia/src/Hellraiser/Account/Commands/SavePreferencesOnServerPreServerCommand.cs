/*
 * Saves preferences locally and, if syncing is allowed and idle, sends all set preferences to the
 * server. It first saves through the model. It then gathers a name/value pair for each
 * EPreferenceKey that has a stored value, marks IsSyncing, and dispatches a SaveProperties
 * request. IsSyncing is cleared only by OnSetPropertiesSuccess, which also removes its own
 * listener. Until that callback fires, later runs still save locally but send nothing.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.ProtobufNet.Commands;
using JetBrains.Annotations;
using SourcesCore.Preferences.Source.Commands;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class SavePreferencesOnServerPreServerSignal : Signal
    {
    }

    [UsedImplicitly]
    public class SavePreferencesOnServerPreServerCommand : Command
    {
        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        private IAccountPreferenceModel preferenceModel;

        public override void Execute()
        {
            preferenceModel = Things.Get<IAccountPreferenceModel>();

            // Without a preference handler the command returns before saving anything locally or
            // sending anything.
            if (preferenceModel.PreferenceHandler == null) return;
            preferenceModel.Save();

            // The local save above still happens when syncing is blocked or already running; only
            // the server request is skipped.
            if (preferenceModel.IsSyncing || !preferenceModel.IsSyncAllow) return;

            List<KeyValuePair<string, string>> newPreferences = GetCurrentPreferences();

            // The listener is attached before IsSyncing is set and the request is sent, so a
            // success reply cannot arrive unobserved.
            AccountCallbacks.OnSetPropertiesSuccessCallback.AddListener(OnSetPropertiesSuccess);
            preferenceModel.IsSyncing = true;
            SendServerMessageSignal.Dispatch(SavePropertiesServerCommand.CreateRequest(newPreferences));
        }

        private List<KeyValuePair<string, string>> GetCurrentPreferences()
        {
            Array preferencesTypes = Enum.GetValues(typeof(EPreferenceKey));

            // The capacity is the number of enum values, an upper bound; only keys that have a
            // value are added.
            List<KeyValuePair<string, string>> newPreferences = new List<KeyValuePair<string, string>>(preferencesTypes.Length);
            foreach (EPreferenceKey key in preferencesTypes)
            {
                if (preferenceModel.HasKey(key))
                {
                    // Each key is sent under its enum name with its value read as a string. For
                    // example, if only two keys are stored, the request carries exactly two pairs.
                    newPreferences.Add(new KeyValuePair<string, string>(key.ToString(), preferenceModel.GetString(key, string.Empty, false)));
                }
            }

            return newPreferences;
        }

        private void OnSetPropertiesSuccess()
        {
            AccountCallbacks.OnSetPropertiesSuccessCallback.RemoveListener(OnSetPropertiesSuccess);
            preferenceModel.IsSyncing = false;
        }
    }
}
