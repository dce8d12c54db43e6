namespace Core.Commons.Modularity
{
	/// <summary>
	/// Registers an instance for a type, unnamed or under a name; a new mapping replaces the old.
	/// </summary>
	public interface IDependencyMapper
	{
		void Map<T>(object instance);
		void Map<T>(object instance, object name);
	}
}
