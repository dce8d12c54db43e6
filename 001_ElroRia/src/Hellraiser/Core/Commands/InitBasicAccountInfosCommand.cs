/*
 * Restores the account hash from the account preferences, or creates and stores a new one, then
 * updates the launch counters that tracking reads. The session count is moved once from the
 * EPreferenceKey.SessionCount entry into its own string key. It is then copied into TrackingModel
 * and written back incremented, together with the current version date. The closing Save persists
 * all of these preference changes.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.Hellraiser.Tracking;

namespace ElroRia.Hellraiser.Core.Commands
{
    internal class InitBasicAccountInfosCommand : strange.extensions.command.impl.Command
    {
        #region Members

        public static readonly string SessionCount_Key = "SessionCount_NotSynced";
        public static readonly string LastVersion_Key = "LastVersion_NotSynced";

        /// <summary>
        /// Sentinel default for integer reads: any negative result means the key is not stored,
        /// which is why the checks below test for "&gt;= 0".
        /// </summary>
        private const int MissingSessionCount = -10;

        #endregion

        #region Properties

        [Inject]
        public AccountDataModel AccountData { get; set; }

        #endregion

        #region Initializations

        public override void Execute()
        {
            var accountPrefs = Things.Get<IAccountPreferenceModel>();

            if (accountPrefs.HasKey(EPreferenceKey.AccountHash))
            {
                var accountHash = accountPrefs.GetString(EPreferenceKey.AccountHash);
                // The else branch stores the hash as an invariant-format integer string;
                // long.Parse throws if the stored text is not an integer.
                var accountHashAsLong = long.Parse(accountHash);
                AccountData.AccountDataVo = new AccountDataVO(accountHashAsLong);
            }
            else
            {
                AccountData.AccountDataVo = new AccountDataVO();
                // Invariant formatting keeps the stored text readable by the long.Parse above on
                // the next launch.
                accountPrefs.SetStringWithSync(EPreferenceKey.AccountHash, AccountData.AccountDataVo.AccountHash.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
            }

            // Session counters
            var initialSessionCount = accountPrefs.GetInt(EPreferenceKey.SessionCount, MissingSessionCount);
            var sessionCountAlreadyExists = accountPrefs.GetInt(SessionCount_Key, MissingSessionCount) >= 0;
            // Copies the old count only when it exists and the new key does not, so the move
            // happens at most once. Example: old count 5 and new key absent, so the new key
            // becomes 5.
            if (initialSessionCount >= 0 && !sessionCountAlreadyExists)
            {
                accountPrefs.SetInt(SessionCount_Key, initialSessionCount);
            }

            var trackingModel = Things.Get<TrackingModel>();
            // Defaults to 1 on a first launch. Continuing the example, tracking gets 5 and 6 is
            // stored below, the value the next launch will report.
            trackingModel.SessionCount = accountPrefs.GetInt(SessionCount_Key, 1);
            // Holds the version date stored by the previous launch (0 if none); it is read before
            // the current VersionDate overwrites the key below.
            trackingModel.LastVersionDate = accountPrefs.GetInt(LastVersion_Key, 0);

            accountPrefs.SetInt(SessionCount_Key, trackingModel.SessionCount + 1);
            accountPrefs.SetInt(LastVersion_Key, trackingModel.VersionDate);

            accountPrefs.Save();
        }
        #endregion
    }
}
