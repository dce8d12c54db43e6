namespace QuabeTo.CommandSystem.DataProviders
{
	/// <summary>
	/// Stores values in strongly typed containers.
	/// Values cannot be assigned more than once to the same type. Use unparameterized types to "bypass" this limitation.
	/// </summary>
	public interface IDataProvider
	{
		/// <summary>
		/// Assigns a value in this data provider.
		/// </summary>
		/// <typeparam name="T">The type to be bound.</typeparam>
		/// <param name="value">The value associated with the type.</param>
		void Bind<T>(T value);
		
		/// <summary>
		/// Retrieves a value from this data provider.
		/// </summary>
		/// <typeparam name="T">The type to retrieve.</typeparam>
		/// <returns>The value associated in the type specfied.</returns>
		T Get<T>();

		/// <summary>
		/// Checks if this data provider contains a value of the specified type.
		/// </summary>
		/// <typeparam name="T">The type to test.</typeparam>
		/// <returns>True if type is found in this data provider.</returns>
		bool Has<T>();

		/// <summary>
		/// Clones this data provider instance.
		/// </summary>
		/// <returns>The cloned instance of this data provider.</returns>
		IDataProvider Clone();

		/// <summary>
		/// Removes a value with the specified type from this data provider.
		/// </summary>
		/// <typeparam name="T">The type to remove.</typeparam>
		void Unbind<T>();

		/// <summary>
		/// Removes all bindings from this data provider.
		/// </summary>
		void UnbindAll();
	}
}
