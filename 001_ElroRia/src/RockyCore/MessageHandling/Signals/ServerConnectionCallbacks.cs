/*
 * Delegate fields for connection and version-check events. Each field starts as an empty lambda,
 * so raising it needs no null check. Listeners attach with += and detach with -=, as
 * VersionCheckState does while it is the current state.
 */
namespace ElroRia.RockyCore.MessageHandling.Signals
{
    using ElroRia.Hellraiser.Net.Generated;
    using System;

    public class ServerConnectionCallbacks
    {
        public Action OnVersionCheckFirstSuccess = () => { };

        public Action OnVersionCheckMissmatch = () => { };

        public Action OnVersionCheckSuccess = () => { };

        public Action<string, string> OnVersionCheckTooHigh = (s1, s2) => { };

        public Action<ErrorCodes> OnVersionCheckTooLow = error => { };

        public Action OnVersionCheckMaintainenceModeActive = () => { };

        public Action OnZoneSelected = () => { };

        public Action OnConnectionComplete = () => { };
    }
}
