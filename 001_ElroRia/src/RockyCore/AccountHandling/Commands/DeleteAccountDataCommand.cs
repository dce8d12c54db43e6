/*
 * Wipes all stored account preferences by calling DeleteAll on the shared preference model, looked
 * up from the data-provider registry, then logs a confirmation.
 */
namespace ElroRia.RockyCore.AccountHandling.Commands
{
    using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.RockyCore.Preferences.Model;

    using UnityEngine;

    public class DeleteAccountDataSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class DeleteAccountDataCommand : strange.extensions.command.impl.Command
    {
        public override void Execute()
        {
            var accountPrefs = DataProviders.Things.Get<IAccountPreferenceModel>();
            accountPrefs.DeleteAll();
            Debug.Log("Account data deleted.");
        }
    }
}
