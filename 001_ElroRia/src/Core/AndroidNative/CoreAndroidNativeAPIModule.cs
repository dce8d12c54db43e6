/*
 * Module that maps one AndroidNativeAPI under the module's name on Initialize and unmaps it on
 * UnInitialize; it needs no other module and does nothing on engine calls.
 */
using Core.Commons.Modularity;

namespace Core.AndroidNative
{
	public class CoreAndroidNativeAPIModule : ICoreModule
	{
		public const string Version = "1.0.0";

		public void Initialize(IDependencyMapper mapper, object name)
		{
			mapper.Map<AndroidNativeAPI>(new AndroidNativeAPI(), name);
		}

		public void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
		}

		public void UnInitialize(IDependencyUnmapper unmapper, object name)
		{
			unmapper.Unmap<AndroidNativeAPI>(name);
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
