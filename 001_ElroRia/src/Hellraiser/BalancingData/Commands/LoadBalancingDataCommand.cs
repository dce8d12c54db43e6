/*
 * A Strange IoC command that records the start of balancing loading in the client funnel, then
 * asks the injected loader to load and parse the balancing XML.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.BalancingData.Services;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;

namespace ElroRia.Hellraiser.BalancingData.Commands
{
    internal class LoadBalancingDataCommand : strange.extensions.command.impl.Command
    {
        /// <summary>
        /// Set by injection before Execute runs. The command does not create a loader itself.
        /// </summary>
        [Inject]
        public BalancingDataLoaderService loader { get; set; }


        public LoadBalancingDataCommand ()
        {
        }


        public override void Execute ()
        {
            // Tracked before the load call, so this funnel step is logged even if loading throws.
            Things.Get<TrackingManager> ().TrackClientFunnel (EClientFunnelStep.BALANCING_LOADING_START);

            loader.LoadAndParseXML ();
        }
    }
}
