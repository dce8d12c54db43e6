using System;
using System.Text;
using ElroRia.Hellraiser.FileLoading.Enums;

namespace ElroRia.Hellraiser.FileLoading.Constants
{
	/// <summary>
	/// Names of the platform folders and files on the asset server. A platform directory name ends
	/// with "/", so paths are built by plain concatenation.
	/// </summary>
	public static class FileConstants
	{
		/// <summary>
		/// The platform this client runs on: a Mac reads the MacOS bundles, any other desktop Win64.
		/// </summary>
		public static readonly ETargetPlatform CURRENT_PLATFORM = OperatingSystem.IsMacOS() ? ETargetPlatform.MacOS : ETargetPlatform.Win64;

		private const string VERSION_FILE_NAME = "versions_";

		public static string GetPlatformName(ETargetPlatform pTarget)
		{
			return pTarget.ToString();
		}

		public static string GetPlatformDirectoryName(ETargetPlatform pTarget)
		{
			return GetPlatformName(pTarget) + "/";
		}

		/// <summary>
		/// basePath + platform directory + "versions_" + version, e.g. "http://host/Win64/versions_12".
		/// </summary>
		public static string GetVersionFilePath(ETargetPlatform pTarget, string pVersion, string pBasePath)
		{
			return new StringBuilder(pBasePath)
				.Append(GetPlatformDirectoryName(pTarget))
				.Append(VERSION_FILE_NAME)
				.Append(pVersion)
				.ToString();
		}
	}
}
