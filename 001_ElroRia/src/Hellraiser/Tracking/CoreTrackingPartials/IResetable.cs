namespace ElroRia.Hellraiser.Tracking.CoreTrackingPartials
{
    /// <summary>
    /// Shall be used for tracking events, that shall be reusable
    /// </summary>
    public interface IResetable
    {
        /// <summary>
        /// sets parameters of the tracking event to initial values
        /// </summary>
        void Reset();
    }
}
