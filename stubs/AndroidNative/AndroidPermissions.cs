// Stand-in for the Android device API: there is no device; a requested permission counts as
// granted from then on.
using System.Collections.Generic;

namespace AndroidNative
{
	public static class AndroidPermissions
	{
		private static readonly HashSet<string> Granted = new HashSet<string>();

		public static bool Has(string pPermission)
		{
			return Granted.Contains(pPermission);
		}

		public static void Request(string pPermission)
		{
			Granted.Add(pPermission);
		}
	}
}
