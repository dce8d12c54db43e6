// Stand-in for the game engine's device access: a fixed screen, no input (nothing is ever pressed),
// this machine's facts as the runtime reports them, an on-screen keyboard that the start's typing fills, no Android bridge, an empty download cache, settings that are only held,
// and Gizmos that draw nothing.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Tab = 9, Escape = 27 }

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; }
		/// <summary>The desktop convention of 96 dots per inch.</summary>
		public static float dpi { get { return 96f; } }
		public static void SetResolution(int pWidth, int pHeight, bool pFullScreen) { width = pWidth; height = pHeight; fullScreen = pFullScreen; }
	}

	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }

	/// <summary>This machine's facts as the runtime reports them; there is no graphics device.</summary>
	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceUniqueIdentifier { get { return System.Environment.MachineName + "-" + System.Environment.UserName; } }
		public static string deviceModel { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static string deviceName { get { return System.Environment.MachineName; } }
		public static string operatingSystem { get { return System.Environment.OSVersion.ToString(); } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return System.Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string graphicsDeviceName { get { return "none"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		/// <summary>Nothing is drawn, so the level changes nothing.</summary>
		public static void SetQualityLevel(int pIndex) { }
	}

	/// <summary>There is no keyboard, mouse or touch screen: nothing is pressed.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown(KeyCode pKey) { return false; }
	}

	public enum TouchScreenKeyboardType { Default = 0 }

	/// <summary>The device's on-screen keyboard: Open shows one (one at a time), and it stays open until the player's typing ends it (Type).</summary>
	public class TouchScreenKeyboard
	{
		private static TouchScreenKeyboard _open;

		public string text { get; set; }
		public bool done { get; private set; }
		public bool wasCanceled { get { return false; } }

		public static TouchScreenKeyboard Open(string pText, TouchScreenKeyboardType pType, bool pAutocorrection, bool pMultiline, bool pSecure, bool pAlert, string pTextPlaceholder)
		{
			_open = new TouchScreenKeyboard { text = pText };
			return _open;
		}

		/// <summary>The device's part: the player types pText on the open keyboard and presses done, which closes it.</summary>
		public static void Type(string pText)
		{
			if (_open != null)
			{
				_open.text = pText;
				_open.done = true;
				_open = null;
			}
		}
	}

	/// <summary>Nothing is downloaded into a cache here, so nothing is ever cached.</summary>
	public static class Caching
	{
		public static bool CleanCache() { return true; }
		public static bool IsVersionCached(string pUrl, int pVersion) { return false; }
	}

	/// <summary>There is no Android runtime: every call answers null.</summary>
	public class AndroidJavaObject
	{
		public T Call<T>(string pMethodName, params object[] pArgs) { return default(T); }
		public T GetStatic<T>(string pFieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string pClassName) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireSphere(Vector3 pCenter, float pRadius) { }
		public static void DrawWireCube(Vector3 pCenter, Vector3 pSize) { }
		public static void DrawMesh(Mesh pMesh, Vector3 pPosition, Quaternion pRotation, Vector3 pScale) { }
	}
}
