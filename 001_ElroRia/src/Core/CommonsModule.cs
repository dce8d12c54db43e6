namespace Core
{
	/// <summary>
	/// Version of the core commons (Modularity and its dependency handling).
	/// </summary>
	public static class CommonsModule
	{
		public const string Version = "1.0.0";
	}
}
