/*
 * Builds bundle and platform manifest paths by plain concatenation of a base, a platform directory
 * name and a file name. No separator is added between the parts, so the base and directory strings
 * must supply their own.
 */
using System.Text;
using ElroRia.Hellraiser.FileLoading.Constants;
using ElroRia.Hellraiser.FileLoading.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.FileLoading.Models.AssetBundles
{
	public static class AssetBundlePathCreator
	{
		public static string BuildPath(string basePath, string bundleName, ETargetPlatform target)
		{
			string tempString = string.Empty;

			tempString = basePath;

			StringBuilder s = new StringBuilder(tempString);
			s.Append(FileConstants.GetPlatformDirectoryName(target))
				.Append(bundleName);

			return s.ToString();
		}

		public static string BuildPathStreamingAssets( string bundleName, ETargetPlatform target)
		{
			// Unity's streaming assets folder plus a slash, then the platform directory and the
			// bundle name.
			StringBuilder s = new StringBuilder(Application.streamingAssetsPath + "/");
			s.Append(FileConstants.GetPlatformDirectoryName(target))
				.Append(bundleName);

			return s.ToString();
		}

		public static string BuildPlatformManifestPath(string basePath, ETargetPlatform target, string version)
		{
			string tempString = string.Empty;

			tempString = basePath;

			StringBuilder s = new StringBuilder(tempString);
			// The manifest path ends with the platform name, an underscore and the version; for
			// example, version "12" gives a path ending in "_12".
			s.Append(FileConstants.GetPlatformDirectoryName(target))
				.Append(FileConstants.GetPlatformName(target))
				.Append("_")
				.Append(version);

			return s.ToString();
		}

	}
}
