/*
 * Runs one connection attempt, from opening the socket through zone selection. On entry it tracks
 * a connect or reconnect funnel step, depending on whether the user was logged in before, then
 * subscribes to the socket's connected event and dispatches a connect to the default server. When
 * the socket connects, it stores the connect time and requests the model's zone. When the zone is
 * selected, it tracks the zone step, clears cached data and hands off to VersionCheckState. OnExit
 * removes both handlers, so a state that is left mid-attempt ignores later events.
 */
using System;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Net.Generated;
using Core.Net;
using ElroRia.Hellraiser.Common;

namespace ElroRia.RockyCore.MessageHandling {

	internal class ConnectToServerState : AConnectionState {

		public ConnectToServerState( ServerConnectionController pContext ) : base( pContext ) {
		}

		public override void OnEnter () {
			var step = context.ConnectionModel.WasLoggedInBefore ? EClientFunnelStep.SERVER_RECONNECT : EClientFunnelStep.SERVER_CONNECT;
			ElroRia.Hellraiser.Common.DataProviders.Things.Get<TrackingManager>().TrackClientFunnel(step);

			context.SocketService.OnConnectedHandler += OnConnected;

			DefaultAutoConnect();
		}

		public override void OnExit () {
			context.SocketService.OnConnectedHandler -= OnConnected;
			context.ServerConnectionCallbacks.OnZoneSelected -= OnZoneSelected;
		}

		private void DefaultAutoConnect() {
			var connection = Servers.DEFAULT_SERVER_ID;
			context.ConnectToServerSignal.Dispatch(connection);
		}

		public void OnConnected() {
			var model = context.ConnectionModel;

			// after first successful connection set initial connection date to server
			Things.Unbind<DateTime>("clientConnectedDateToken");
			Things.Bind<DateTime>(DateTime.UtcNow, "clientConnectedDateToken");

			// The zone handler is added only after the socket connects and before the request is
			// dispatched, so a reply that arrives right away is not missed.
			context.ServerConnectionCallbacks.OnZoneSelected += OnZoneSelected;
			context.SelectZoneSignal.Dispatch(model.Zone);
		}

		private void OnZoneSelected() {
			// The handler removes itself first, so one selection leads to only one
			// VersionCheckState change.
			context.ServerConnectionCallbacks.OnZoneSelected -= OnZoneSelected;

			var step = context.ConnectionModel.WasLoggedInBefore ? EClientFunnelStep.ZONE_RECONNECT_SELECTED : EClientFunnelStep.ZONE_SELECTED;
			ElroRia.Hellraiser.Common.DataProviders.Things.Get<TrackingManager>().TrackClientFunnel(step);

			// re-initialize all caches and static data
			context.ClearDataOnSilentReconnect();

			context.ChangeState(new VersionCheckState(context));
		}
	}
}
