using System;
using System.Collections.Generic;

namespace Core.Commons.Modularity
{
	/// <summary>
	/// One set of mappings keyed by type and name; the unnamed mapping is the one with name null.
	/// </summary>
	public class DependencyManager : IDependencyMapper, IDependencyUnmapper, IDependencyProvider
	{
		private readonly Dictionary<KeyValuePair<Type, object>, object> _mappings = new Dictionary<KeyValuePair<Type, object>, object>();

		public void Map<T>(object instance)
		{
			Map<T>(instance, null);
		}

		public void Map<T>(object instance, object name)
		{
			_mappings[Key<T>(name)] = instance;
		}

		public void Unmap<T>()
		{
			Unmap<T>(null);
		}

		public void Unmap<T>(object name)
		{
			_mappings.Remove(Key<T>(name));
		}

		public T Get<T>()
		{
			return Get<T>(null);
		}

		public T Get<T>(object name)
		{
			object instance;
			return _mappings.TryGetValue(Key<T>(name), out instance) ? (T)instance : default(T);
		}

		private static KeyValuePair<Type, object> Key<T>(object name)
		{
			return new KeyValuePair<Type, object>(typeof(T), name);
		}
	}
}
