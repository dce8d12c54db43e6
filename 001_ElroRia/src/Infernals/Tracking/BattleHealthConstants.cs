using Elroria.Core.Tracking;

namespace ElroRia.Infernals.Tracking
{
    /// <summary>
    /// =========================================================================================================================
    ///  anchor_tracking_event
    /// 
    ///  id:                     931
    ///  type:                   battle_health
    ///  sendevent.on.client:    always
    ///  comment:                Track the battle_health client event.
    /// =========================================================================================================================
    /// </summary>
    public static class BattleHealthConstants
    {
        /// <summary>
        /// The numeric id of the battle_health event. It must stay equal to the id 931 in the
        /// header.
        /// </summary>
        public const int EVENT_ID = 931;
    }
}
