using Core.Commons.Modularity;

namespace Core.Tracking
{
	/// <summary>
	/// Provides one ITrackingService under the name the module is installed with, so each tracker
	/// gets its own module.
	/// </summary>
	public class CoreTrackingModule : ICoreModule
	{
		public const string Version = "1.0.0";

		public void Initialize(IDependencyMapper mapper, object name)
		{
			mapper.Map<ITrackingService>(new TrackingService(name), name);
		}

		public void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
		}

		public void UnInitialize(IDependencyUnmapper unmapper, object name)
		{
			unmapper.Unmap<ITrackingService>(name);
		}

		public void Update()
		{
		}

		public void OnApplicationPause(bool pauseStatus)
		{
		}

		public void OnDestroy()
		{
		}
	}
}
