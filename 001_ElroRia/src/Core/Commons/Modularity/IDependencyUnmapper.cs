/*
 * Removes a type's mapping, unnamed or under a name.
 */
namespace Core.Commons.Modularity
{
	public interface IDependencyUnmapper
	{
		void Unmap<T>();
		void Unmap<T>(object name);
	}
}
