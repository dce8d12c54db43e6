namespace Core.Tracking
{
	/// <summary>
	/// One tracker: hands out fresh events and sends the filled ones.
	/// </summary>
	public interface ITrackingService
	{
		T GetEvent<T>() where T : new();
		void Track<T>(T trackingEvent);
	}
}
