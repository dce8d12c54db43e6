/*
 * Exposes one process-wide ExtendedDataProvider through static methods, so a value bound in one
 * place can be read elsewhere by type and optional name. Every method forwards to that single
 * store unchanged.
 */
namespace ElroRia.Hellraiser.Common.DataProviders
{
    /// <summary>
    /// Transfer data between scopes.
    /// </summary>
    public class Things
    {
        /// <summary>
        /// Created once by the static constructor and never replaced; UnbindAll empties it but
        /// keeps the same instance.
        /// </summary>
        private static ExtendedDataProvider store;

        static Things()
        {
            Things.store = new ExtendedDataProvider();
        }

        public static void Bind<T>(T value)
        {
            Things.store.Bind(value);
        }

        public static void Bind<T>(T value, object name)
        {
            Things.store.Bind(value, name);
        }

        public static T Get<T>()
        {
            return Things.store.Get<T>();
        }

        public static T Get<T>(object name)
        {
            return Things.store.Get<T>(name);
        }

        public static bool Has<T>()
        {
            return Things.store.Has<T>();
        }

        public static bool Has<T>(object name)
        {
            return Things.store.Has<T>(name);
        }

        public static void Unbind<T>()
        {
            Things.store.Unbind<T>();
        }

        public static void Unbind<T>(object name)
        {
            Things.store.Unbind<T>(name);
        }

        public static void UnbindAll()
        {
            Things.store.UnbindAll();
        }

    }
}
