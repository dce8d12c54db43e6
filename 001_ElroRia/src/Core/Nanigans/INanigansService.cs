namespace Core.Nanigans
{
	/// <summary>
	/// Ad attribution: who the user is, and when the app launched and the user logged in.
	/// </summary>
	public interface INanigansService
	{
		void Init();
		void SetUserId(string userId);
		void TrackAppLaunch(string value);
		void TrackUserLogin(string userId);
	}
}
