/*
 * Behaviour-tree action that registers a bot account on the server, logs into it, marks the
 * tutorial and advisor preferences as done, loads the initial data and then sends the game to the
 * home screen. Each server step is chained through AccountCallbacks. OnStart subscribes the
 * registration and login handlers, each answer dispatches the next request and subscribes the next
 * handler, and the task reports Success only once the initial data has arrived. The email, name,
 * password field and account hash are kept in fields because the later login request repeats the
 * values used for registration. OnEnd removes every listener the task may have added.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.InfernalBot.Actions;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using System;
using ElroRia.RockyCore.AccountHandling.Commands;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Account
{
    [TaskDescription("Registers new or login a player")]
    [TaskCategory("InfernalBot/Account")]
    public class CreateNewPlayer : BaseInjectableAction
    {
        private const string _defaultEmailDomain = "@elroria.com";

        /// <summary>
        /// When true, a timestamp-based email is generated on each start; when false, the email
        /// field is used as it stands.
        /// </summary>
        public bool isRandom = true;

        public string email = string.Empty;

        private string botName;
        private string botEmail;
        private string botPassword = "BOT_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Read from AccountDataModel just before registering, and reused unchanged for the login
        /// request.
        /// </summary>
        private long botAccountHash;

        [Inject]
        public GoToHomeSignal GoToHomeSignal { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void OnStart()
        {
            base.OnStart();

            // Running is stored before any request goes out, so a callback that sets Success
            // during the dispatch is not overwritten afterwards.
            this.currentStatus = TaskStatus.Running;

            this.RegisterNewUser();
        }

        private void RegisterNewUser()
        {
            // All four handlers are subscribed before the request is dispatched, so an answer
            // raised during the dispatch is not missed.
            this.AccountCallbacks.LoginSuccessCallback.AddListener(this.OnLoggedIn);
            this.AccountCallbacks.LoginFailCallback.AddListener(this.OnLoginFailed);
            this.AccountCallbacks.RegisterAccountFailCallback.AddListener(OnRegistrationError);
            this.AccountCallbacks.RegisterAccountSuccessCallback.AddListener(OnRegistered);

            if (this.isRandom)
                this.botEmail = GenerateRandomEmail();
            else
                this.botEmail = this.email;

            // A new name is generated each time, even when a fixed email is used.
            this.botName = this.GenerateRandomName();
            this.botAccountHash = this.AccountDataModel.AccountDataVo.AccountHash;
            // Registration success leads to OnRegistered and failure to OnRegistrationError; both
            // paths end in the same login request.
            this.SendServerMessageSignal.Dispatch(RegisterAccountServerCommand.CreateRequest(this.botName, this.botEmail, this.botPassword, this.botAccountHash,false));
        }

        private void OnRegistered()
        {
            this.SendServerMessageSignal.Dispatch(LoginServerCommand.CreateRequest(this.botEmail, this.botPassword, this.botAccountHash));
        }

        private void OnRegistrationError(int pErrorCode)
        {
            // Only an email or name already in use is treated as an account to log into. Any other
            // error code is ignored here, and the task keeps Running.
            if (pErrorCode == (int)ErrorCodes.MAIL_ALREADY_IN_USE || pErrorCode == (int)ErrorCodes.NAME_ALREADY_IN_USE)
            {
                this.SendServerMessageSignal.Dispatch(LoginServerCommand.CreateRequest(this.botEmail, this.botPassword, this.botAccountHash));
            }
        }

        private void OnLoggedIn()
        {
            // Tutorial flags are written as soon as login succeeds, before the initial data
            // request.
            this.SkipTutorials();

            // The login handlers are dropped here, while the registration handlers stay subscribed
            // until OnEnd.
            this.AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
            this.AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginFailed);

            // The data listener is added before the request is sent; OnDataRetrieved is the only
            // place that sets Success.
            this.AccountCallbacks.GetInitialDataSuccessCallback.AddListener(OnDataRetrieved);
            this.SendServerMessageSignal.Dispatch(GetInitialDataServerCommand.CreateRequest());
        }

        /// <summary>
        /// Removes the login handlers and logs the error code with the email. It does not change
        /// currentStatus, so the task stays Running.
        /// </summary>
        private void OnLoginFailed(int i)
        {
            this.AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
            this.AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginFailed);
            SimpleLogger.LoggerUtil.LogError(SimpleLogger.LoggerTags.Account, "Cannot login -> error(" + i + ") :: email = " + this.botEmail);
        }

        private void OnDataRetrieved()
        {
            this.AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener(this.OnDataRetrieved);
            this.GoToHomeSignal.Dispatch();
            this.currentStatus = TaskStatus.Success;
        }

        /// <summary>
        /// Covers every subscription made at any stage, so OnEnd can call it whichever step the
        /// task reached.
        /// </summary>
        private void RemoveAllListeners()
        {
            this.AccountCallbacks.LoginSuccessCallback.RemoveListener(this.OnLoggedIn);
            this.AccountCallbacks.LoginFailCallback.RemoveListener(this.OnLoginFailed);
            this.AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegistrationError);
            this.AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegistered);
            this.AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener(this.OnDataRetrieved);

        }

        public override void OnEnd()
        {
            base.OnEnd();
            this.RemoveAllListeners();
        }

        /// <summary>
        /// Builds the address from the UTC time down to six fraction digits, then a literal 0, then
        /// the fixed domain. The FFFFFF specifier drops trailing zeros of the fraction, so the
        /// local part varies in length. Two runs that read the same clock value get the same
        /// address.
        /// </summary>
        private string GenerateRandomEmail()
        {
            var currentDateTime = DateTime.UtcNow;
            var email = string.Format("{0}{1}{2}", currentDateTime.ToString("yyyy.MM.dd.HH.mm.ss.FFFFFF"), 0, _defaultEmailDomain);
            return email;
        }

        /// <summary>
        /// The name keeps only the day of month and the time of day. The same clock reading on the
        /// same day of another month therefore gives the same name, which the server answers with
        /// the name-in-use error handled above.
        /// </summary>
        private string GenerateRandomName()
        {
            var currentDateTime = DateTime.UtcNow;
            var email = string.Format("bot_{0}", currentDateTime.ToString("dd.HH.mm.ss.FFFFFF"));
            return email;
        }

        /// <summary>
        /// Sets each listed preference flag to true through the account preference model fetched
        /// from Things, and clears the tracking model's tutorial flag. The bot account then starts
        /// with these tutorials and advisors marked as seen.
        /// </summary>
        private void SkipTutorials()
        {
            var preferences = Things.Get<IAccountPreferenceModel>();
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsCombatTutorialDone, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsFusionHelpDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsEvolutionHelpDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsCombinationHelpDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorSagaMapDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorCharacterManagementDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorGachaDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorEquipmentDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorShopDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorPvPDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorStartCombatPvPDisplayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsAdvisorStartCombatPvE_1_2_Displayed, true);
            preferences.SetBool(ElroRia.RockyCore.Preferences.Enums.EPreferenceKey.IsTutorialSkipped, true);

            var trackingModel = Things.Get<TrackingModel>();
            trackingModel.IsInTutorial = false;
        }
    }
}
