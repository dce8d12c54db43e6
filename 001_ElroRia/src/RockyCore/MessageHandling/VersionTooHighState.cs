/*
 * Reached when the server reports a client version that is too high. OnEnter logs an error and
 * points Servers.DEFAULT_SERVER_ID at an approval endpoint over ws on port 443. It then moves at
 * once to ReconnectToApprovalState. The endpoint's host is the approval server name.
 */
namespace ElroRia.RockyCore.MessageHandling {
    using ElroRia.Hellraiser.Net.Enums;
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.RockyCore.MessageHandling.VOs;
    using ElroRia.SimpleLogger;

    internal class VersionTooHighState : AConnectionState {
        private string approvalZoneName;
        private string approvalServerName;

        public VersionTooHighState(ServerConnectionController pContext, string pApprovalZoneName, string pApprovalServerName) : base(pContext) {
            this.approvalZoneName = pApprovalZoneName;
            this.approvalServerName = pApprovalServerName;
        }

        public override void OnEnter() {
            string message = string.Concat(new object[] {
                ErrorCodes.CLIENT_VERSION_TOO_HIGH,
                ": Apple is connecting to the approval server."
            });
            LoggerUtil.LogError(LoggerTags.PROTOBUFNET, message, new object[0]);
            // Passed to ConnectionVO as the zone, not the host. It falls back to this name when no
            // approval zone name was given.
            string host = "HellraiserApproval";
            if (!string.IsNullOrEmpty(this.approvalZoneName)) {
                host = this.approvalZoneName;
            }
            // 0x1bb is port 443.
            Servers.DEFAULT_SERVER_ID = new ConnectionVO("ApprovalServer", ElroRia.RockyCore.MessageHandling.VOs.Protocol.ws, this.approvalServerName, 0x1bb, host);
            // Changing state from inside OnEnter works because the controller has already made
            // this the current state; this state's empty OnExit runs.
            this.context.ChangeState(new ReconnectToApprovalState(this.context));
        }

        public override void OnExit() {
        }
    }
}
