/*
 * Module that maps a NanigansService as INanigansService under the module's name and unmaps it
 * again; the service reports nothing until its Init is called.
 */
using Core.Commons.Modularity;

namespace Core.Nanigans
{
	public class CoreNanigansModule : ICoreModule
	{
		public const string Version = "1.0.0";

		public void Initialize(IDependencyMapper mapper, object name)
		{
			mapper.Map<INanigansService>(new NanigansService(), name);
		}

		public void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
		}

		public void UnInitialize(IDependencyUnmapper unmapper, object name)
		{
			unmapper.Unmap<INanigansService>(name);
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
