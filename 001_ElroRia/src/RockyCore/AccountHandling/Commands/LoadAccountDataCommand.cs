/*
 * Restores saved account credentials into the injected account model, or marks tracking as
 * in-tutorial when they are absent. Both the preference model and the tracking model come from the
 * data-provider registry. The keys read here are the ones the save command writes.
 */
namespace ElroRia.RockyCore.AccountHandling.Commands
{
    using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Tracking;
    using ElroRia.RockyCore.AccountHandling.Models;
    using ElroRia.RockyCore.AccountHandling.VOs;
    using ElroRia.RockyCore.Preferences.Enums;
    using ElroRia.RockyCore.Preferences.Model;

    using strange.extensions.signal.impl;

    using UnityEngine;

    public class LoadAccountDataSignal : Signal
    {
    }

    public class LoadAccountDataCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public AccountDataModel accountDataModel { get; set; }

        public override void Execute()
        {
            var accountPrefs = DataProviders.Things.Get<IAccountPreferenceModel>();
            var tracking = DataProviders.Things.Get<TrackingModel>();

            // All four of these keys must exist. If any one is missing, as on a fresh install with
            // nothing stored, the account model is left untouched and only the tutorial flag is
            // set.
            if (accountPrefs.HasKey(EPreferenceKey.AccountEmail) &&
                accountPrefs.HasKey(EPreferenceKey.AccountPassword) &&
                accountPrefs.HasKey(EPreferenceKey.AccountPlayerName) &&
                accountPrefs.HasKey(EPreferenceKey.AccountHash))
            {
                // The hash is stored as text and parsed back to a long, so stored text that isn't
                // a whole number makes long.Parse throw. The two flag keys are not part of the
                // presence check and are read with GetBool directly.
                AccountDataVO accountDataVo = new AccountDataVO(
                                                          accountPrefs.GetString(EPreferenceKey.AccountEmail),
                                                          accountPrefs.GetString(EPreferenceKey.AccountPassword),
                                                          accountPrefs.GetString(EPreferenceKey.AccountPlayerName),
                                                          long.Parse(accountPrefs.GetString(EPreferenceKey.AccountHash)),
                                                          accountPrefs.GetBool(EPreferenceKey.IsDefaultAccount),
                                                          accountPrefs.GetBool(EPreferenceKey.AccountHasCustomEMail));

                this.accountDataModel.AccountDataVo = accountDataVo;
            }
            else
            {
                tracking.IsInTutorial = true;
            }
        }
    }
}
