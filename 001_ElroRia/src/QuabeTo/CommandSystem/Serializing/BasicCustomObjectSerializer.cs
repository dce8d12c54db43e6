using System;

namespace QuabeTo.CommandSystem.Serializing
{
	/// <summary>
	/// A custom serializer that writes an object of type T as a single string.
	/// </summary>
	public abstract class BasicCustomObjectSerializer<T> : ICustomObjectSerializer
	{
		public Type objectType
		{
			get { return typeof(T); }
		}

		public object SerializeObject(object obj)
		{
			return Serialize((T)obj);
		}

		public object ParseObject(object serializedData)
		{
			return Parse(serializedData as string);
		}

		protected abstract T Parse(string serializedData);

		protected abstract string Serialize(T obj);
	}
}
