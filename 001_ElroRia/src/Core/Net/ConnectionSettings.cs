namespace Core.Net
{
	public interface IReachabilityProvider
	{
		bool IsInternetReachable { get; }
	}

	/// <summary>
	/// Settings shared by all connections. Without a Reachability provider every connect is tried.
	/// </summary>
	public static class ConnectionSettings
	{
		public static IReachabilityProvider Reachability { get; set; }
	}
}
