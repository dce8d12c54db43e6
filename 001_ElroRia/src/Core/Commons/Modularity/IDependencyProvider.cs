namespace Core.Commons.Modularity
{
	/// <summary>
	/// Returns the mapped instance, or default(T) when nothing is mapped.
	/// </summary>
	public interface IDependencyProvider
	{
		T Get<T>();
		T Get<T>(object name);
	}
}
