// Stand-in for the Google Play games sign-in plugin (Prime31). Sign-in is not rebuilt: nobody is
// ever signed in, and authenticate answers through authenticationFailedEvent.
using System;

namespace Prime31
{
	public class GPGPlayerInfo
	{
		public string playerId;
		public string name;
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;

		internal static void RaiseAuthenticationFailed(string pError)
		{
			Action<string> lHandler = authenticationFailedEvent;
			if (lHandler != null) lHandler(pError);
		}
	}

	public static class PlayGameServices
	{
		public static void authenticate()
		{
			GPGManager.RaiseAuthenticationFailed("Google Play games services are not available");
		}

		/// <summary>An empty player: nobody is signed in.</summary>
		public static GPGPlayerInfo getLocalPlayerInfo()
		{
			return new GPGPlayerInfo();
		}

		public static string getGamesServerAuthCode(string pServerClientId)
		{
			return null;
		}
	}
}
