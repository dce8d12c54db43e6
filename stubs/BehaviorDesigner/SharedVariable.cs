// Stand-in for the behaviour-tree runtime's shared variables: named values that a tree and its tasks
// read and write. A task field and a tree variable that hold the same instance share the value.
using System;

namespace BehaviorDesigner.Runtime
{
	[Serializable]
	[System.Text.Json.Serialization.JsonConverter(typeof(Tasks.SharedVariableJsonConverter))]
	public abstract class SharedVariable
	{
		public string Name { get; set; }

		public abstract object GetValue();
		public abstract void SetValue(object pValue);
	}

	[Serializable]
	public abstract class SharedVariable<T> : SharedVariable
	{
		protected T mValue;

		public T Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		public override object GetValue() { return mValue; }
		public override void SetValue(object pValue) { mValue = (T)pValue; }

		public override string ToString() { return mValue == null ? "(null)" : mValue.ToString(); }
	}

	[Serializable]
	public class SharedInt : SharedVariable<int>
	{
		public static implicit operator SharedInt(int pValue) { return new SharedInt { mValue = pValue }; }
	}

	[Serializable]
	public class SharedFloat : SharedVariable<float>
	{
		public static implicit operator SharedFloat(float pValue) { return new SharedFloat { mValue = pValue }; }
	}

	[Serializable]
	public class SharedBool : SharedVariable<bool>
	{
		public static implicit operator SharedBool(bool pValue) { return new SharedBool { mValue = pValue }; }
	}
}
