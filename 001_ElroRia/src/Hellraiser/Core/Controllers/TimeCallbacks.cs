/*
 * Per-frame clock driven by HellraiserContextView.Update. Each Tick dispatches the frame callback
 * with the unscaled delta and a once-per-second callback in real time. It also dispatches a
 * once-per-second callback in Root-clock time, and a ping request every 20 seconds while the
 * socket service is connected.
 */
#region Using Directives

using System;
using Chronos;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.signal.impl;
using UnityEngine;
using Core;
using Core.Net;

#endregion

namespace ElroRia.Hellraiser.Core.Controllers
{
    public class TimeCallbacks
    {
        #region Properties

        [Inject]
        public SendPingMessageSignal SendPingMessageSignal { get; set; }

        private ISocketService _socketService;
        /// <summary>
        /// Looked up lazily; a failing lookup is swallowed and null is returned, and the lookup is
        /// tried again on the next access until it succeeds.
        /// </summary>
        public ISocketService ServerService
        {
            get
            {
                if (_socketService == null)
                {
                    try { _socketService = Modularity.GetService<ISocketService>(); }
                    catch (Exception) { }
                }
                return _socketService;
            }
        }

        private static GlobalClock _rootClock;
        /// <summary>
        /// Static and cached, so every instance shares the Chronos "Root" clock, fetched from the
        /// Timekeeper on first access.
        /// </summary>
        public static GlobalClock rootClock
        {
            get
            {
                if (_rootClock == null) { _rootClock = Singleton<Timekeeper>.instance.Clock("Root"); }
                return _rootClock;
            }
        }
        #endregion

        #region Members

        public Signal<float> UpdateEveryFrameCallback = new Signal<float>();

        public Signal<float> UpdateEverySecondCallback = new Signal<float>();

        /// <summary>
        /// Advances with the Root clock's delta time rather than real time; TrackingManager.Tick
        /// listens here.
        /// </summary>
        public Signal<float> UpdateEverySecondInSessionCallback = new Signal<float>();

        private float secondAccu;

        private float secondSessionAccu;

        private float pingAccu;

        #endregion


        #region Public API

        public void Tick()
        {
            UpdateEveryFrameCallback.Dispatch(Time.unscaledDeltaTime);

            secondAccu += Time.unscaledDeltaTime;
            if (secondAccu >= 1f)
            {
                UpdateEverySecondCallback.Dispatch(secondAccu);
                // The reset drops any overshoot: after frames of 0.98 and 0.05 seconds, 1.03 is
                // dispatched and the next second starts again from 0.
                secondAccu = 0;
            }

            secondSessionAccu += rootClock.deltaTime;
            if (secondSessionAccu >= 1f)
            {
                UpdateEverySecondInSessionCallback.Dispatch(secondSessionAccu);
                secondSessionAccu = 0;
            }

            // make sure a ping to the server is triggered every now and then
            pingAccu += Time.unscaledDeltaTime;
            // While disconnected the ping timer is held at 0, so the first ping comes 20 real
            // seconds after the connection is up.
            if (ServerService == null || ServerService.status != NetworkStatus.CONNECTED)
            {
                pingAccu = 0;
                return;
            }               
            if (ServerService != null && ServerService.status == NetworkStatus.CONNECTED && pingAccu >= 20f)
            {
                SendPingMessageSignal.Dispatch();
                pingAccu = 0;
            }
        }

        #endregion
    }
}
