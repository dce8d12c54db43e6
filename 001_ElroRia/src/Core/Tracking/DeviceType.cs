namespace Elroria.Core.Tracking
{
	/// <summary>
	/// The device category sent as its number in the tracking events and as the deviceId of the login
	/// and register requests; its values follow the engine's device types, from which it is filled.
	/// </summary>
	public enum DeviceType
	{
		Unknown = 0,
		Handheld = 1,
		Console = 2,
		Desktop = 3
	}
}
