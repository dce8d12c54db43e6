namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Tracking values for TrackingEvent IDs
    /// </summary>
    public interface ITrackingEventID
    {
        /// <summary>
        /// ID of event as defined in eventserver.xml
        /// </summary>
        int EventId { get; }
    }
}
