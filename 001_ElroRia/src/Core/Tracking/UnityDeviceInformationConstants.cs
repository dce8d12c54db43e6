namespace Elroria.Core.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     133
    ///  type:                   unity_device_information
    ///  sendevent.on.client:    always
    ///  comment:                Track the unity_device_information client event.
    /// =========================================================================================================================
    /// </summary>
    public static class UnityDeviceInformationConstants
    {
        /// <summary>
        /// The numeric id of the unity_device_information event. It must stay equal to the id 133
        /// in the header.
        /// </summary>
        public const int EVENT_ID = 133;
    }
}
