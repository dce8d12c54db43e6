using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     1001
    ///  type:                   -
    ///  sendevent.on.client:    always
    ///  comment:                Track the FPSAndMemoryUsageGRAC client event.
    /// =========================================================================================================================
    /// </summary>
    public static class FPSAndMemoryUsageGRACConstants
    {
        /// <summary>
        /// The numeric id of the GRAC variant of the FPS and memory event. It must match the id
        /// 1001 in the header.
        /// </summary>
        public const int EVENT_ID = 1001;
    }
}
