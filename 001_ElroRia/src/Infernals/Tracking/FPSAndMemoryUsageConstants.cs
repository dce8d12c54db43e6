/*
 * Holds the tracking event number 131 for frame-rate and memory-usage tracking, plus two further
 * integer constants.
 */
using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     131
    ///  type:                   -
    ///  sendevent.on.client:    always
    ///  comment:                Track the FPSAndMemoryUsage client event.
    /// =========================================================================================================================
    /// </summary>
    public static class FPSAndMemoryUsageConstants
    {
        /// <summary>
        /// Because this is const, 131 is copied into each calling assembly at compile time, so
        /// changing it requires rebuilding those assemblies.
        /// </summary>
        public const int EVENT_ID   = 131;
        public const int MEMORY_USAGE = 0;
        public const int FPS = 0;
    }
}
