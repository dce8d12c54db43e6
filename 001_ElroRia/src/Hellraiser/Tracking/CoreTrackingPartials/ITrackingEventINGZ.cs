namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Tracking values for TrackingEvent IDs inside a game
    /// </summary>
    public interface ITrackingEventINGZ : ITrackingEventID
    {
        /// <summary>
        /// Game identifier
        /// </summary>
        int GameId { get; set; }

        /// <summary>
        /// hellraiser-pr, hellraiser-de, ...
        /// </summary>
        int NetworkId { get; set; }

        /// <summary>
        /// 1..n
        /// </summary>
        int InstanceId { get; set; }

        /// <summary>
        /// 1..m
        /// </summary>
        int ZoneId { get; set; }
    }
}
