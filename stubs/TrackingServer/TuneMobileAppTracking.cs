// Stand-in for the mobile app tracking (attribution) SDK the login reports to: nothing is sent; the
// user id and the number of measured sessions are kept in memory.
namespace ElroRia.Hellraiser.Tracking
{
	public class TuneMobileAppTracking
	{
		public static readonly TuneMobileAppTracking Instance = new TuneMobileAppTracking();

		public string UserId { get; private set; }

		public int MeasuredSessions { get; private set; }

		public void SetUserID(string pUserId)
		{
			UserId = pUserId;
		}

		public void MeasureSession()
		{
			MeasuredSessions++;
		}
	}
}
