namespace Core.Commons.Modularity
{
	/// <summary>
	/// A module installed through Modularity. Initialize maps its services under the module's
	/// name, ResolveModuleDependencies fetches what it needs from the other modules once all are
	/// installed, and UnInitialize removes its mappings again.
	/// </summary>
	public interface ICoreModule
	{
		void Initialize(IDependencyMapper mapper, object name);
		void ResolveModuleDependencies(IDependencyProvider provider, object name);
		void UnInitialize(IDependencyUnmapper unmapper, object name);
		void Update();
		void OnApplicationPause(bool pauseStatus);
		void OnDestroy();
	}
}
