using Core.Tracking;

namespace Sources.ElroRia.Hellraiser.OfflineMode.Services
{
	/// <summary>
	/// The offline tracking service: events are built as usual and tracked nowhere.
	/// </summary>
	public class FakeTracking : ITrackingService
	{
		public T GetEvent<T>() where T : new()
		{
			return new T();
		}

		public void Track<T>(T trackingEvent)
		{
		}
	}
}
