using System;

namespace QuabeTo.CommandSystem.Serializing
{
	/// <summary>
	/// Used for creating custom serializers that handle serializing an object from TCP to binary affairs. (i.e. Vector3, Quaternions, Color).
	/// </summary>
	public interface ICustomObjectSerializer
	{
		/// <summary>
		/// Gets the object type to be serialized.
		/// </summary>
		Type objectType { get; }

		/// <summary>
		/// Serializes the object into a serializable type.
		/// Limited to IList and IDictionaries for collection types.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <returns>The data to serialize.</returns>
		object SerializeObject(object obj);

		/// <summary>
		/// Parses the serialized object back to its original forms.
		/// </summary>
		/// <param name="serializedData">The serialized data.</param>
		/// <returns>The original object.</returns>
		object ParseObject(object serializedData);
	}
}
