// Stand-in for the game engine's Application: log events, Quit ending the frame loop, and the
// player's settings. Nothing here talks to a device.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English = 10, Dutch = 6, German = 15, Polish = 29, Portuguese = 30, Unknown = 42 }

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string pCondition, string pStack, LogType pType)
		{
			if (logMessageReceived == null) return;
			// As in the engine, a failing log handler does not reach the code that logged.
			foreach (LogCallback lHandler in logMessageReceived.GetInvocationList())
			{
				try { lHandler(pCondition, pStack, pType); }
				catch (Exception lEx) { Console.Error.WriteLine("[log handler failed] " + lEx.GetType().Name + ": " + lEx.Message); }
			}
		}

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static string bundleIdentifier { get { return "local.client"; } }
		public static int targetFrameRate { get; set; } = 30;

		/// <summary>Whether this machine has a network interface up.</summary>
		public static NetworkReachability internetReachability
		{
			get { return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		/// <summary>The data folder that ships with the client; ELRORIA_STREAMING_ASSETS points elsewhere.</summary>
		public static string streamingAssetsPath
		{
			get { return Environment.GetEnvironmentVariable("ELRORIA_STREAMING_ASSETS") ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		/// <summary>Where the player's files are kept on this machine; ELRORIA_DATA points elsewhere.</summary>
		internal static string PersistentFolder
		{
			get
			{
				string lPath = Environment.GetEnvironmentVariable("ELRORIA_DATA") ?? Path.Combine(Path.GetTempPath(), "elroria-client");
				Directory.CreateDirectory(lPath);
				return lPath;
			}
		}

		public static void OpenURL(string pUrl) { Debug.Log("OpenURL: " + pUrl); }

		/// <summary>There is no device here: no advertising identifier is available.</summary>
		public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback pCallback) { return false; }

		public static void Quit() { EngineLoop.Quit(); }
	}
}
