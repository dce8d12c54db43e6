/*
 * Android permission names to pass to AndroidNativeAPI's permission check and request.
 */
namespace Core.AndroidNative
{
	public static class AndroidPermissionsConstants
	{
		public const string GET_ACCOUNTS = "android.permission.GET_ACCOUNTS";
	}
}
