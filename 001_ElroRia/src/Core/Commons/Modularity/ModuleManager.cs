using System;
using System.Collections.Generic;

namespace Core.Commons.Modularity
{
	/// <summary>
	/// Creates modules, maps each under its own type and name (so Modularity.HasService finds an
	/// installed module) and lets it map its services. InitializeAll resolves the dependencies of
	/// every module installed so far; a module installed afterwards is resolved at once.
	/// </summary>
	public class ModuleManager : IModuleManager, IModuleUnityCalls
	{
		private readonly IDependencyMapper _mapper;
		private readonly IDependencyUnmapper _unmapper;
		private readonly IDependencyProvider _provider;
		private readonly List<KeyValuePair<object, ICoreModule>> _modules = new List<KeyValuePair<object, ICoreModule>>();
		private bool _initialized;

		public ModuleManager(IDependencyMapper mapper, IDependencyUnmapper unmapper, IDependencyProvider provider)
		{
			_mapper = mapper;
			_unmapper = unmapper;
			_provider = provider;
		}

		public T Install<T>() where T : ICoreModule
		{
			return Install<T>(null);
		}

		public T Install<T>(object moduleName) where T : ICoreModule
		{
			T module = (T)Activator.CreateInstance(typeof(T));
			_mapper.Map<T>(module, moduleName);
			module.Initialize(_mapper, moduleName);
			_modules.Add(new KeyValuePair<object, ICoreModule>(moduleName, module));

			if (_initialized)
			{
				module.ResolveModuleDependencies(_provider, moduleName);
			}

			return module;
		}

		public void Uninstall<T>() where T : ICoreModule
		{
			Uninstall<T>(null);
		}

		/// <summary>
		/// A no-op when no module of that type is installed under that name.
		/// </summary>
		public void Uninstall<T>(object moduleName) where T : ICoreModule
		{
			T module = _provider.Get<T>(moduleName);
			if (module == null)
			{
				return;
			}

			module.UnInitialize(_unmapper, moduleName);
			module.OnDestroy();
			_unmapper.Unmap<T>(moduleName);
			_modules.RemoveAll(entry => ReferenceEquals(entry.Value, module));
		}

		public void InitializeAll()
		{
			_initialized = true;

			foreach (KeyValuePair<object, ICoreModule> entry in _modules.ToArray())
			{
				entry.Value.ResolveModuleDependencies(_provider, entry.Key);
			}
		}

		public void Update()
		{
			foreach (KeyValuePair<object, ICoreModule> entry in _modules.ToArray())
			{
				entry.Value.Update();
			}
		}

		public void OnApplicationPause(bool pauseStatus)
		{
			foreach (KeyValuePair<object, ICoreModule> entry in _modules.ToArray())
			{
				entry.Value.OnApplicationPause(pauseStatus);
			}
		}

		public void OnDestroy()
		{
			foreach (KeyValuePair<object, ICoreModule> entry in _modules.ToArray())
			{
				entry.Value.OnDestroy();
			}
		}
	}
}
