using UnityEngine;

namespace Core.Net
{
	/// <summary>
	/// Asks the engine whether the device has any network.
	/// </summary>
	public class UnityInternetReachabilityProvider : IReachabilityProvider
	{
		public bool IsInternetReachable
		{
			get { return Application.internetReachability != NetworkReachability.NotReachable; }
		}
	}
}
