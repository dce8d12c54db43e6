/*
 * Persists the account passed through the signal. It first makes the account current on the
 * injected model. It then writes each field to the preference model under the keys the load
 * command reads back, and finally calls Save.
 */
namespace ElroRia.RockyCore.AccountHandling.Commands
{
    using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.RockyCore.AccountHandling.Models;
    using ElroRia.RockyCore.AccountHandling.VOs;
    using ElroRia.RockyCore.Preferences.Enums;
    using ElroRia.RockyCore.Preferences.Model;

    using strange.extensions.signal.impl;

    public class SaveAccountDataSignal : Signal<AccountDataVO>
    {
    }

    public class SaveAccountDataCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public AccountDataModel accountDataModel { get; set; }

        [Inject]
        public AccountDataVO accountDataVo { get; set; }

        public override void Execute()
        {
            this.accountDataModel.AccountDataVo = this.accountDataVo;

            var prefModel = DataProviders.Things.Get<IAccountPreferenceModel>();

            // The four text fields go through SetStringWithSync with true, while the two flags use
            // SetBool. Save runs only after all six values are set.
            prefModel.SetStringWithSync(EPreferenceKey.AccountEmail, this.accountDataVo.Mail, true);
            prefModel.SetStringWithSync(EPreferenceKey.AccountPassword, this.accountDataVo.Password, true);
            prefModel.SetStringWithSync(EPreferenceKey.AccountPlayerName, this.accountDataVo.Name, true);
            // The hash is formatted with invariant number info so the stored digits don't depend
            // on the device's culture.
            prefModel.SetStringWithSync(EPreferenceKey.AccountHash, this.accountDataVo.AccountHash.ToString(System.Globalization.NumberFormatInfo.InvariantInfo), true);
            prefModel.SetBool(EPreferenceKey.IsDefaultAccount, this.accountDataVo.IsDefaultAccount);
            prefModel.SetBool(EPreferenceKey.AccountHasCustomEMail, this.accountDataVo.HasUserSetMail);

            prefModel.Save();
        }
    }
}
