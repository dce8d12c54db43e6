/*
 * Command that starts play-time funnel tracking, but only while the game session has not
 * reconnected; after any reconnect it is skipped.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.MessageHandling.Models;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.Tracking.Commands
{
	class TrackPlayTimeOp : Command
	{
		public TrackPlayTimeOp()
		{
		}

		public override void Execute()
		{
			int numberOfReconnects = Things.Get<ConnectionModel>().ReconnectsInThisGameSession;

			if (numberOfReconnects > 0)
			{
				return;
			}

			Things.Get<TrackingManager>().StartTrackClientFunnelPlayTime();
		}
	}
}
