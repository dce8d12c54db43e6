/*
 * Installs and uninstalls modules by type and optional name; InitializeAll then resolves their
 * dependencies.
 */
namespace Core.Commons.Modularity
{
	public interface IModuleManager
	{
		T Install<T>() where T : ICoreModule;
		T Install<T>(object moduleName) where T : ICoreModule;
		void Uninstall<T>() where T : ICoreModule;
		void Uninstall<T>(object moduleName) where T : ICoreModule;
		void InitializeAll();
	}
}
