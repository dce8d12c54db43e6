using Nanigans;

namespace Core.Nanigans
{
	/// <summary>
	/// Reports to the ad-attribution SDK. Calls before Init are not reported.
	/// </summary>
	public class NanigansService : INanigansService
	{
		private bool _initialized;

		public void Init()
		{
			_initialized = true;
		}

		public void SetUserId(string userId)
		{
			if (_initialized)
			{
				NanigansSdk.SetUserId(userId);
			}
		}

		public void TrackAppLaunch(string value)
		{
			if (_initialized)
			{
				NanigansSdk.TrackEvent("install", "main", value);
			}
		}

		public void TrackUserLogin(string userId)
		{
			if (_initialized)
			{
				NanigansSdk.TrackEvent("user", "login", userId);
			}
		}
	}
}
