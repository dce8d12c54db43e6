/*
 * Command that reports a fixed list of funnel steps to the tracking manager, in the order given.
 * Once the session has reconnected it does nothing unless it was built with pTrackOnReconnect set,
 * so by default steps are counted only on the first connection.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.MessageHandling.Models;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.Tracking.Commands
{
	class TrackClientFunnelOp : Command
	{
		private bool trackOnReconnect;
		private EClientFunnelStep[] stepNames; 

		public TrackClientFunnelOp(bool pTrackOnReconnect, params EClientFunnelStep[] pStepNames)
		{
			stepNames = pStepNames;
			trackOnReconnect = pTrackOnReconnect;
		}

		public override void Execute()
		{
			int numberOfReconnects = Things.Get<ConnectionModel>().ReconnectsInThisGameSession;

			if (!trackOnReconnect && numberOfReconnects > 0)
			{
				return;
			}

			for (int i = 0; i < stepNames.Length; i++)
			{
				EClientFunnelStep stepName = stepNames[i];
           		Things.Get<TrackingManager>().TrackClientFunnel(stepName);
			}
		}
	}
}
