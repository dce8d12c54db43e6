/*
 * Holds the endpoint of the current or last server plus connection, maintenance and
 * shutdown-countdown state. Initialize takes the per-second signal and the UI manager from Things,
 * resets the session-conflict flag and subscribes OnTick. While a shutdown is in progress, each
 * tick lowers the countdown and reopens the maintenance overlay whenever the countdown crosses an
 * announcement boundary. Set copies a ConnectionVO into the model; for the local server it may
 * take the port from an environment variable.
 */
using strange.extensions.signal.impl;
using System;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

namespace ElroRia.RockyCore.MessageHandling.Models
{
    /// <summary>
    /// Hold information about the current or last server used for connection and game session.
    /// </summary>
    [Serializable]
    public class ConnectionModel
    {
        public string ServerName { get; private set; }
        public Protocol Protocol { get; set; } 
        public string Host { get; private set; }
        public int Port { get; private set; }
        public string Zone { get; private set; }
        public int MaxConnectionAttempts { get; private set; }
        public int ConnectionAttempts { get; set; }
        public bool IsShutdownInProgress { get; set; }
        public bool IsUnderMaintenance { get; set; }
        public float TimeLeftTillShutdownInSeconds { get; set; }
        public bool SessionConflictDetected { get; set; }

        #region Injected Data
        public Signal<float> UpdateEverySecondSignal { get; set; }
        public UIManager UiManager { get; set; }
        #endregion

        [PostConstruct]
		public void Initialize()
        {
            // Both values are fetched here and overwrite whatever was assigned to these properties
            // before Initialize ran.
            UpdateEverySecondSignal = Things.Get<TimeCallbacks>().UpdateEverySecondCallback;
            UiManager = Things.Get<UIManager>();

            //reset stored state
            SessionConflictDetected = false;
            UpdateEverySecondSignal.AddListener(OnTick);
        }

        private void OnTick(float deltaUnscaledSecond)
        {
            if(IsShutdownInProgress && TimeLeftTillShutdownInSeconds > 0)
            {
                // The interval is chosen from the time left before this tick's subtraction: 300
                // seconds while five minutes or more remain, then 60.
                int timespanBetweenStatusMessagesSec = 300;
                if(TimeLeftTillShutdownInSeconds < 300)
                    timespanBetweenStatusMessagesSec = 60;

                int tempRemainder = Mathf.RoundToInt(TimeLeftTillShutdownInSeconds % timespanBetweenStatusMessagesSec);

                // The countdown uses unscaled time, so pausing or slowing game time does not stop
                // it.
                TimeLeftTillShutdownInSeconds -= deltaUnscaledSecond;

                // A boundary is crossed when the remainder grows after the subtraction. For
                // example, with 60-second steps, going from 121 to 120 gives 1 then 0, so nothing
                // shows. Going from 120 to 119 gives 0 then 59, so the overlay shows. Nothing
                // shows once the countdown reaches zero or less.
                if(TimeLeftTillShutdownInSeconds > 0 && tempRemainder < Mathf.RoundToInt(TimeLeftTillShutdownInSeconds % timespanBetweenStatusMessagesSec))
                {
                    // The visibility check keeps the overlay from being opened a second time while
                    // it is still on screen.
                    if(!UiManager.IsVisible(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY))
                        UiManager.Show(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY, null);
                }
            }
        }

        #region Reconnect relevant state cache
        public bool WasLoggedInBefore { get; set; }

        public int ReconnectsInThisGameSession { get; set; }
        #endregion

        /// <summary>
        /// Sets the port of Servers.LOCAL_SERVER, for a server on this machine that cannot listen on
        /// the privileged port 443.
        /// </summary>
        public const string LOCAL_SERVER_PORT_VARIABLE = "ELRORIA_LOCAL_SERVER_PORT";

        public void Set(ConnectionVO connectionVO)
        {
            string localServerPort = Environment.GetEnvironmentVariable(LOCAL_SERVER_PORT_VARIABLE);
            ServerName = connectionVO.Name;
            Host = connectionVO.Host;
            // The equality test compares references, because ConnectionVO defines no operator, so
            // only the exact Servers.LOCAL_SERVER instance is affected. If the variable holds
            // "8443", Port becomes 8443. A non-numeric value makes int.Parse throw a
            // FormatException.
            Port = connectionVO == Servers.LOCAL_SERVER && !string.IsNullOrEmpty(localServerPort) ? int.Parse(localServerPort) : connectionVO.Port;
            Zone = connectionVO.Zone;
            Protocol = connectionVO.Protocol;
            // Every call to Set resets the attempt limit to 3.
            MaxConnectionAttempts = 3;
        }

        public override string ToString()
        {
            return String.Format(
                "ConnectionModel [Host = {0}://{1}:{2}, Zone = {3}]",
                Protocol,
                Host,
                Port,
                Zone
            );
        }
    }
}
