namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Tracking values for GameTrackingEvents related to battle
    /// </summary>
    public interface IBattleTracking : IGameTrackingEvent
    {
        /// <summary>
        /// Battle identifier
        /// </summary>
        string Battle_uuid { get; set; }

        /// <summary>
        /// Represents a wave count of hero combat (mostly used for pvp queue tracking)
        /// </summary>
        int Wave { get; set; }
    }
}
