/*
 * Persistent Unity component that runs one bot test. A caller picks an ExternalBehaviorTree with
 * SetTestToRun, then StartBot hooks Unity's log stream, records the server from the injected
 * ConnectionModel and runs the test on the serialized BehaviorTree. When the tree ends, StopBot
 * unhooks the log handler and quits the application.
 */
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.Strange.Extensions;

using UnityEngine;
using ElroRia.Hellraiser.General.Enums;
using System;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.InfernalBot
{
    /// <summary>
    /// MonoBehaviour to control the logic of the bot
    /// </summary>
    public class BotController : Strange.Extensions.Injectable
    {
        [Inject] public ConnectionModel ConnectionModel { get; set; }
        [Inject] public UIManager UiManager { get; set; }

        /// <summary>
        /// Static, so the server recorded by the last StartBot call can be read from anywhere
        /// without a controller reference.
        /// </summary>
        public static ConnectionVO currentServer;

        /// <summary>
        /// Assigned in the Unity inspector; StartBot dereferences it without a null check.
        /// </summary>
        [SerializeField] private BehaviorTree _behaviourTree;
        private ExternalBehaviorTree testToRun;
        private ExternalBehaviorTree exceptionObject;
        protected override void Awake()
        {
            // Keeps the controller alive across scene loads, so the tree and the log hook survive
            // scene changes during a test.
            DontDestroyOnLoad(this);
        }
        public void SetTestToRun(ExternalBehaviorTree pTest)
        {
            testToRun = pTest;
        }

        /// <summary>
        /// SetTestToRun must be called first. The external tree is assigned before EnableBehavior
        /// so the tree starts on the chosen test, and the end handler is attached before enabling
        /// so it is in place when the test finishes.
        /// </summary>
        public void StartBot()
        {
            Application.logMessageReceived += ApplicationOnLogMessageReceived;
            currentServer = new ConnectionVO (ConnectionModel.ServerName ,ConnectionModel.Protocol,ConnectionModel.Host, ConnectionModel.Port, ConnectionModel.Zone);
            BotLogger.Log(ELoggerLevel.LOG, "Start :: Server :: " + currentServer);

            _behaviourTree.ExternalBehavior = testToRun;
            _behaviourTree.OnBehaviorEnd += OnTestComplete;
            _behaviourTree.EnableBehavior();
        }
        private void OnTestComplete()
        {
            StopBot();
        }
        /// <summary>
        /// Forwards only LogType.Exception messages, with their stack traces, to BotLogger as
        /// errors; every other type is ignored.
        /// </summary>
        private void ApplicationOnLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Error:
                    break;
                case LogType.Assert:
                    break;
                case LogType.Warning:
                    break;
                case LogType.Log:
                    break;
                case LogType.Exception:
                    BotLogger.Log(ELoggerLevel.ERROR, "[Exception] :: " + condition);
                    BotLogger.Log(ELoggerLevel.ERROR, "[StackTrace] :: " + stackTrace);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Pauses the selected Bot
        /// </summary>
        public void PauseBot()
        {
        }

        /// <summary>
        /// Resumes the selected Bot
        /// </summary>
        public void ResumeBot()
        {
        }

        /// <summary>
        /// Stops the selected Bot
        /// </summary>
        public void StopBot()
        {
            // Unhooked before quitting; OnDestroy removes it again, which does no harm because
            // removing a handler that is not attached does nothing.
            Application.logMessageReceived -= ApplicationOnLogMessageReceived;
                BotLogger.Log(ELoggerLevel.LOG, "Stop");
            Application.Quit();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Application.logMessageReceived -= ApplicationOnLogMessageReceived;
        }
    }
}
