/*
 * Sets up an automated bot session. It spawns the bot controller, binds it and a singleton
 * BotPlayerModel in the injector, and shows a popup with three entry points: log in with an email,
 * register an email, or register a generated one. Each path first sets the behavior tree to run,
 * then chains server requests through AccountCallbacks listeners. Registration success triggers a
 * login, login success skips tutorials and requests initial data, and the arrival of that data
 * sends the player home. Retain keeps the command alive across these replies until Release on the
 * success path.
 */
using System;
using Facebook.Unity;

using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.InfernalBot;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using UnityEngine;
using Opencoding.CommandHandlerSystem;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.InfernalBot.Commands
{
    public class BotSetupCommand : Command
    {
        /// <summary>
        /// Domain suffix appended to every generated bot email.
        /// </summary>
        private const string _defaultEmailDomain = "@bots.example";

        private BotController botController;

        private string botName;
        private string botEmail;
        private long botAccountHash;
        /// <summary>
        /// Every bot account uses this same password, both to register and to log in.
        /// </summary>
        private string botPassword = "BOT_PASSWORD_PLACEHOLDER";

        [Inject]
        public GoToHomeSignal GoToHomeSignal { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountData { get; set; }

        [Inject]
        public UIManager UIManager { get; set; }

        public override void Execute()
        {
            // The work continues in server callbacks after Execute returns, so the command is held
            // until OnDataRetrieved calls Release.
            Retain();

            // The controller prefab is loaded from Resources and parented under the scene's
            // ContextView.
            BotController lDebugResource = Resources.Load<BotController>("InfernalBot/InfernalBotController");
            ContextView lStartupView = GameObject.FindObjectOfType<ContextView>();
            botController = UnityEngine.Object.Instantiate<BotController>(lDebugResource);
            botController.transform.SetParent(lStartupView.transform);

            // Binding the instance as a value lets later commands, such as BotStartCommand,
            // receive this exact controller by injection.
            injectionBinder.Bind<BotController>().ToValue(botController);


            injectionBinder.Bind<BotPlayerModel>().ToSingleton();

            // The popup receives the three flows as callbacks: login, register with a given email,
            // and register with a generated email.
            UIManager.Show(UiElementNames.BOT_INIT_POPUP, new BotInitPopupVO(LoginWithBotUser, RegisterBotOnServer, CreateNewRandomBotPlayer));
        }

        /// <summary>
        /// Loads a behavior tree asset from Resources, using the path that GetAndroidIntent
        /// returns.
        /// </summary>
        protected ExternalBehaviorTree GetAutotest()
        {
            string lAutotestPathFile = "InfernalBot/Autotests/Autotest";

            lAutotestPathFile = GetAndroidIntent();
        
            return Resources.Load<ExternalBehaviorTree>(lAutotestPathFile);

        }

        /// <summary>
        /// Uses Unity's Android bridge to read the current activity's launch intent. If the intent
        /// carries a testName extra, that string is returned as the Resources path; otherwise the
        /// default autotest path is returned.
        /// </summary>
        protected string GetAndroidIntent()
        {
            string lAutotestPathFile = "InfernalBot/Autotests/Autotest";
        
            AndroidJavaClass lUnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject lCurrentActivity = lUnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject lIntent = lCurrentActivity.Call<AndroidJavaObject>("getIntent");

            bool lHasExtras = lIntent.Call<bool>("hasExtra", "testName");
            if (lHasExtras == true)
            {
                AndroidJavaObject lBundle = lIntent.Call<AndroidJavaObject>("getExtras");

                lAutotestPathFile = lBundle.Call<String>("getString", "testName");

            }
            return lAutotestPathFile;
        }


        private void CreateNewRandomBotPlayer(ExternalBehaviorTree pTest)
        {
            RegisterBotOnServer(GenerateRandomEmail(), pTest);
        }

        /// <summary>
        /// Logs in to an existing account. It stores the email, a newly generated name and the
        /// current account hash, then sends the login request. Success continues in OnLoggedIn and
        /// failure in OnLoginFailed.
        /// </summary>
        private void LoginWithBotUser(string pEmail, ExternalBehaviorTree pTest)
        {
            botController.SetTestToRun(pTest);

            AccountCallbacks.LoginSuccessCallback.AddListener(OnLoggedIn);
            AccountCallbacks.LoginFailCallback.AddListener(OnLoginFailed);
            botEmail = pEmail;
            botName = GenerateRandomName();
            botAccountHash = AccountData.AccountDataVo.AccountHash;
            SendServerMessageSignal.Dispatch(LoginServerCommand.CreateRequest(pEmail, botPassword, AccountData.AccountDataVo.AccountHash));
        }

        /// <summary>
        /// The login-success listener is added before the registration request is sent, because
        /// OnRegistered issues a login whose reply must reach OnLoggedIn.
        /// </summary>
        private void RegisterBotOnServer(string pEmail, ExternalBehaviorTree pTest)
        {
            botController.SetTestToRun(pTest);

            AccountCallbacks.LoginSuccessCallback.AddListener(OnLoggedIn);
            AccountCallbacks.RegisterAccountSuccessCallback.AddListener(OnRegistered);
            AccountCallbacks.RegisterAccountFailCallback.AddListener(OnRegistrationError);
            botEmail = pEmail;
            botName = GenerateRandomName();
            botAccountHash = AccountData.AccountDataVo.AccountHash;
            SendServerMessageSignal.Dispatch(RegisterAccountServerCommand.CreateRequest(botName, botEmail, botPassword, botAccountHash, false));
        }

        /// <summary>
        /// Logs in with the same email, password and account hash that were just registered.
        /// </summary>
        private void OnRegistered()
        {
            AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegistered);
            SendServerMessageSignal.Dispatch(LoginServerCommand.CreateRequest(botEmail, botPassword, botAccountHash));
        }

        private void OnRegistrationError(int pError)
        {
            AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegistrationError);
            UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("Cannot register", "error (" + pError + ") :: email = " + botEmail));
            SimpleLogger.LoggerUtil.LogError(LoggerTags.NONE, "Bot could not register :: " + pError);
        }

        /// <summary>
        /// Tutorial flags are set before initial data is requested. The login listeners are then
        /// dropped so that later logins do not re-enter this flow.
        /// </summary>
        private void OnLoggedIn()
        {
            SkipTutorials();
            AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
            AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginFailed);
            AccountCallbacks.GetInitialDataSuccessCallback.AddListener(OnDataRetrieved);
            SendServerMessageSignal.Dispatch(GetInitialDataServerCommand.CreateRequest());
        }

        private void OnLoginFailed(int i)
        {
            AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
            AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginFailed);
            UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("Cannot login", "error (" + i + ") :: email = " + botEmail));
        }

        /// <summary>
        /// End of the successful chain: it removes every listener this command may have added, then
        /// Release lets the command be disposed.
        /// </summary>
        private void OnDataRetrieved()
        {
            AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener(OnDataRetrieved);
            GoToHomeSignal.Dispatch(false);
            RemoveAllListeners();
            Release();
        }

        private void RemoveAllListeners()
        {
            AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedIn);
            AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginFailed);
            AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener(OnRegistered);
            AccountCallbacks.RegisterAccountFailCallback.RemoveListener(OnRegistrationError);
            AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener(OnDataRetrieved);
        }

        /// <summary>
        /// The UTC timestamp runs down to fractional seconds, so two generated emails collide only
        /// if they are made in the same microsecond. A 0 and the domain suffix follow the
        /// timestamp.
        /// </summary>
        private string GenerateRandomEmail()
        {
            DateTime now = System.DateTime.UtcNow;
            // naming convention to support testing on multiple devices at the same time
            return string.Format("{0}{1}{2}", now.ToString("yyyy.MM.dd.HH.mm.ss.FFFFFF"), "0", _defaultEmailDomain);
        }

        /// <summary>
        /// The name is bot_ plus the day of the month down to fractional seconds; year and month
        /// are left out.
        /// </summary>
        private string GenerateRandomName()
        {
            DateTime lNow = System.DateTime.UtcNow;
            return string.Format("bot_{0}", lNow.ToString("dd.HH.mm.ss.FFFFFF"));
        }

        /// <summary>
        /// Marks each listed tutorial and advisor preference as done and sets the tracking model's
        /// tutorial state to false, so these read as already seen for the bot account.
        /// </summary>
        private void SkipTutorials()
        {
            IAccountPreferenceModel lAccountPreferences = Things.Get<IAccountPreferenceModel>();
            lAccountPreferences.SetBool(EPreferenceKey.IsCombatTutorialDone, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsFusionHelpDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsEvolutionHelpDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsCombinationHelpDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorSagaMapDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorCharacterManagementDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorGachaDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorEquipmentDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorShopDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorPvPDisplayed, true);

            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorStartCombatPvPDisplayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsAdvisorStartCombatPvE_1_2_Displayed, true);
            lAccountPreferences.SetBool(EPreferenceKey.IsTutorialSkipped, true);

            TrackingModel lTracking = Things.Get<TrackingModel>();
            lTracking.IsInTutorial = false;
        }
    }
}
