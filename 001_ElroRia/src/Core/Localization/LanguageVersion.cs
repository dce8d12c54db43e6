namespace Core.Localization
{
	/// <summary>
	/// Version and deploy time of a loaded translation table, as stored in its file.
	/// </summary>
	public class LanguageVersion
	{
		public string Version { get; private set; }

		public string DeployTime { get; private set; }

		public LanguageVersion(string pVersion, string pDeployTime)
		{
			Version = pVersion;
			DeployTime = pDeployTime;
		}
	}
}
