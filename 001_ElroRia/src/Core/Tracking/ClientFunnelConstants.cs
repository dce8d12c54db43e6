namespace Elroria.Core.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     142
    ///  type:                   client_funnel
    ///  sendevent.on.client:    always
    ///  comment:                Track the client progress of a registration.
    /// =========================================================================================================================
    /// </summary>
    public static class ClientFunnelConstants
    {
        /// <summary>
        /// The numeric id of the client_funnel event. Keep it equal to the id 142 in the header
        /// above.
        /// </summary>
        public const int EVENT_ID = 142;
    }
}
