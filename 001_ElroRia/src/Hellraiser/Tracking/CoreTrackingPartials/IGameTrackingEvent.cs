namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Tracking values for GameTrackingEvents
    /// </summary>
    public interface IGameTrackingEvent
    {
        /// <summary>
        /// version of the client
        /// </summary>
        string Client_version { get; set; }

        /// <summary>
        /// Id of an enumeration, which acts as a payment toggle
        /// </summary>
        int Environment { get; set; }
    }
}
