namespace ElroRia.Hellraiser.Tracking.PerformanceTracker
{
    /// <summary>
    /// Events that track data in every frame and contain a list of average, maximum, minimum performance values for a recorded interval
    /// </summary>
    public interface IContinuousDetailedTracker
    {
        /// <summary>
        /// track ID used for limited/discarded logging - if too many trackers are tracked, then the performance could degrade badly
        /// </summary>
        string ID { get; }
        
        /// <summary>
        /// the names of the tracked values - show up in the 'message' part of the tracking item
        /// </summary>
        string[] TrackedValueNames { get; }

        /// <summary>
        /// array of the current tracked values - updated internally at the end of each tracked interval
        /// </summary>
        /// <returns>a array of the current tracked values</returns>
        string[] GetTrackedValues();

        /// <summary>
        /// updates the values this tracker is tracking
        /// </summary>
        /// <param name="frame">number of the current frame</param>
        void Update(long frame);
    }
}
