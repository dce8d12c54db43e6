using TrackingServer;

namespace Core.Tracking
{
	/// <summary>
	/// Sends each event to the tracking server under the name the module was installed with.
	/// </summary>
	public class TrackingService : ITrackingService
	{
		private readonly object _trackerName;

		public TrackingService(object trackerName)
		{
			_trackerName = trackerName;
		}

		public T GetEvent<T>() where T : new()
		{
			return new T();
		}

		public void Track<T>(T trackingEvent)
		{
			TrackingInbox.Send(_trackerName, trackingEvent);
		}
	}
}
