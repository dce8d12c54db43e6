namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Tracking values of player related TrackingEvent IDs inside a game
    /// </summary>
    public interface ITrackingEventPINGZ : ITrackingEventINGZ
    {
        /// <summary>
        /// Player identifier
        /// </summary>
        /// <param name="playerId">player id</param>
        void SetPlayerId(int playerId);
    }
}
