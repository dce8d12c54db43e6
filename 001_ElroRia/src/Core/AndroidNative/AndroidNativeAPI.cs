using AndroidNative;

namespace Core.AndroidNative
{
	/// <summary>
	/// The Android calls the game makes: checking and requesting runtime permissions.
	/// </summary>
	public class AndroidNativeAPI
	{
		public bool HasPermission(string permission)
		{
			return AndroidPermissions.Has(permission);
		}

		public void RequestPermission(string permission)
		{
			AndroidPermissions.Request(permission);
		}
	}
}
