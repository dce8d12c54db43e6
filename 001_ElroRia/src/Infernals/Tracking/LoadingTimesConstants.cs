using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     970
    ///  type:                   loading_times
    ///  sendevent.on.client:    always
    ///  comment:                Track the loading_times client event.
    /// =========================================================================================================================
    /// </summary>
    public static class LoadingTimesConstants
    {
        /// <summary>
        /// The numeric id of the loading_times event. Keep it equal to the id 970 given in the
        /// header above.
        /// </summary>
        public const int EVENT_ID = 970;
    }
}
