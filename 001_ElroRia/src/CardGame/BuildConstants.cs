namespace ElroRia.CardGame
{
	/// <summary>
	/// Values fixed per build. gpsAuthCode is the id the Google Play Games server auth code is
	/// requested for; it stays empty in a build that does not sign in with Google Play.
	/// </summary>
	public class BuildConstants
	{
		public static readonly BuildConstants Instance = new BuildConstants();

		public string gpsAuthCode = string.Empty;
	}
}
