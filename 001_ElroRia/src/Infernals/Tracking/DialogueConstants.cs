using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     945
    ///  type:                   dialogue
    ///  sendevent.on.client:    always
    ///  comment:                Track the dialogue client event.
    /// =========================================================================================================================
    /// </summary>
    public static class DialogueConstants
    {
        /// <summary>
        /// The numeric id of the dialogue event. Keep it equal to the id 945 given in the header
        /// above.
        /// </summary>
        public const int EVENT_ID = 945;
    }
}
