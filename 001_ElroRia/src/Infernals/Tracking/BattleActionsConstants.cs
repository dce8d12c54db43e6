using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     930
    ///  type:                   battle_action
    ///  sendevent.on.client:    always
    ///  comment:                Track the battle_actions client event.
    /// =========================================================================================================================
    /// </summary>
    public static class BattleActionsConstants
    {
        /// <summary>
        /// The numeric id of the battle_action event. Keep it equal to the id 930 in the header
        /// above.
        /// </summary>
        public const int EVENT_ID = 930;
    }
}
