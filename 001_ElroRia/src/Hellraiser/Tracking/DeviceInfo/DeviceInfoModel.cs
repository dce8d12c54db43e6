/*
 * Takes a snapshot of device, screen, CPU and GPU facts from Unity's SystemInfo and Screen, and of
 * the network state, when Init runs. Nothing refreshes them later, so the connection type reflects
 * that moment. Only the advertising fields have public setters, and Init resets them to empty
 * strings. ToString gives a one-line summary for logs.
 */
using System;
using System.Net.NetworkInformation;
using System.Text;
using UnityEngine;
using DeviceType = Elroria.Core.Tracking.DeviceType;

namespace ElroRia.Hellraiser.Tracking.DeviceInfo
{
	/// <summary>
	/// The device facts sent with tracking events and the login and register requests. Init reads
	/// them once; the advertising id arrives later from InitGameCoreSystemsCommand.
	/// </summary>
	public class DeviceInfoModel
	{
		/// <summary>
		/// Inches to centimetres, for ScreenSizeCm.
		/// </summary>
		private const float CM_PER_INCH = 2.54f;

		public DeviceType DeviceCategory { get; private set; }
		public string UniqueId { get; private set; }
		public string OS { get; private set; }
		public string ProductModel { get; private set; }
		public string ProductName { get; private set; }
		public string AndroidDevice { get; private set; }
		public string ConnectionType { get; private set; }
		public float DPI { get; private set; }
		public Vector2 Resolution { get; private set; }
		public Vector2 ScreenSizeCm { get; private set; }
		public string CPUArchitecture { get; private set; }
		public int CPUProcessorCount { get; private set; }
		public int CPUMemorySize { get; private set; }
		public bool Is64Bit { get; private set; }
		public string GPUName { get; private set; }
		public string GPUVendor { get; private set; }
		public string GPUVersion { get; private set; }
		public int GPUMemorySize { get; private set; }

		public string AdvertisingIdentifier { get; set; }
		public bool AdvertisingIdentifierTrackingEnabled { get; set; }
		public string AdvertisingVendor { get; set; }

		public void Init()
		{
			// Converted between the two enums by number, so their values must line up.
			DeviceCategory = (DeviceType) SystemInfo.deviceType;
			UniqueId = SystemInfo.deviceUniqueIdentifier;
			OS = SystemInfo.operatingSystem;
			ProductModel = SystemInfo.deviceModel;
			ProductName = SystemInfo.deviceName;
			// Only an Android device has a device name of its own.
			AndroidDevice = string.Empty;
			// Only checks whether any network is available; a connected device reports lan
			// whatever the link is.
			ConnectionType = NetworkInterface.GetIsNetworkAvailable() ? "lan" : "none";

			DPI = Screen.dpi;
			// ScreenSizeCm below uses float division: 1080 px at 420 dpi gives 1080 / 420 × 2.54 ≈
			// 6.53 cm. A dpi of 0, which Unity reports when it is unknown, gives infinity rather
			// than an error.
			Resolution = new Vector2(Screen.width, Screen.height);
			// The physical size follows from the pixels and the dots per inch.
			ScreenSizeCm = new Vector2(Screen.width / DPI * CM_PER_INCH, Screen.height / DPI * CM_PER_INCH);

			CPUArchitecture = SystemInfo.processorType;
			CPUProcessorCount = SystemInfo.processorCount;
			// Memory sizes come in megabytes, matching the MB suffix in ToString.
			CPUMemorySize = SystemInfo.systemMemorySize;
			Is64Bit = Environment.Is64BitProcess;
			GPUName = SystemInfo.graphicsDeviceName;
			GPUVendor = SystemInfo.graphicsDeviceVendor;
			GPUVersion = SystemInfo.graphicsDeviceVersion;
			GPUMemorySize = SystemInfo.graphicsMemorySize;

			// Init overwrites these, so it must run before the advertising id is set, or the id is
			// lost.
			AdvertisingIdentifier = string.Empty;
			AdvertisingVendor = string.Empty;
		}

		/// <summary>
		/// Leaves out AndroidDevice, the screen size in cm and the GPU memory.
		/// </summary>
		public override string ToString()
		{
			var lBuilder = new StringBuilder("DeviceInfoModel");
			lBuilder.Append(" category: ").Append(DeviceCategory);
			lBuilder.Append(", id: ").Append(UniqueId);
			lBuilder.Append(", os: ").Append(OS);
			lBuilder.Append(", model: ").Append(ProductModel);
			lBuilder.Append(", name: ").Append(ProductName);
			lBuilder.Append(", connection: ").Append(ConnectionType);
			lBuilder.Append(", resolution: ").Append(Resolution.x).Append("x").Append(Resolution.y);
			lBuilder.Append(", dpi: ").Append(DPI);
			lBuilder.Append(", cpu: ").Append(CPUArchitecture).Append(" x").Append(CPUProcessorCount);
			lBuilder.Append(", memory: ").Append(CPUMemorySize).Append(" MB");
			lBuilder.Append(", 64 bit: ").Append(Is64Bit);
			lBuilder.Append(", gpu: ").Append(GPUName).Append(" / ").Append(GPUVendor).Append(" / ").Append(GPUVersion);
			lBuilder.Append(", advertising id: ").Append(AdvertisingIdentifier);
			return lBuilder.ToString();
		}
	}
}
