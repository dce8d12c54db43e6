// Stand-in for the behaviour-tree runtime's asset format: a task of a shipped tree is a JSON object
// naming its class ("$type", the full name, e.g. "BehaviorDesigner.Runtime.Tasks.Sequence" or one of
// the game's actions) and giving its public fields by name; a shared variable is given by its value,
// an enum by its name, a parent's Children as a list of tasks, or, to use the tree's variable of
// that name, by {"$variable": name}. A tree's variable is an object with its
// class ("$type"), "Name" and "Value".
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BehaviorDesigner.Runtime.Tasks
{
	public class SharedVariableJsonConverter : JsonConverter<SharedVariable>
	{
		public override SharedVariable Read(ref Utf8JsonReader pReader, Type pTypeToConvert, JsonSerializerOptions pOptions)
		{
			using (JsonDocument lDocument = JsonDocument.ParseValue(ref pReader))
			{
				JsonElement lVariable = lDocument.RootElement;
				string lTypeName = lVariable.GetProperty("$type").GetString();
				Type lType = TaskJsonConverter.Find(lTypeName);
				if (lType == null || !typeof(SharedVariable).IsAssignableFrom(lType))
				{
					throw new JsonException("Unknown variable type: " + lTypeName);
				}
				JsonElement lValue;
				SharedVariable lResult = (SharedVariable)TaskJsonConverter.Value(lVariable.TryGetProperty("Value", out lValue) ? lValue : default(JsonElement), lType);
				lResult.Name = lVariable.GetProperty("Name").GetString();
				return lResult;
			}
		}

		public override void Write(Utf8JsonWriter pWriter, SharedVariable pValue, JsonSerializerOptions pOptions)
		{
			throw new NotSupportedException("Trees are read, not written.");
		}
	}

	public class TaskJsonConverter : JsonConverter<Task>
	{
		private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public override Task Read(ref Utf8JsonReader pReader, Type pTypeToConvert, JsonSerializerOptions pOptions)
		{
			using (JsonDocument lDocument = JsonDocument.ParseValue(ref pReader))
			{
				JsonElement lTask = lDocument.RootElement;
				string lTypeName = lTask.GetProperty("$type").GetString();
				Type lType = Find(lTypeName);
				if (lType == null || !typeof(Task).IsAssignableFrom(lType))
				{
					throw new JsonException("Unknown task type: " + lTypeName);
				}
				Task lResult = (Task)Activator.CreateInstance(lType);
				foreach (JsonProperty lProperty in lTask.EnumerateObject().Where(p => p.Name != "$type"))
				{
					FieldInfo lField = lType.GetField(lProperty.Name, BindingFlags.Public | BindingFlags.Instance);
					if (lField == null)
					{
						throw new JsonException(lTypeName + " has no field " + lProperty.Name);
					}
					lField.SetValue(lResult, Value(lProperty.Value, lField.FieldType));
				}
				return lResult;
			}
		}

		internal static Type Find(string pTypeName)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(pTypeName)).FirstOrDefault(t => t != null);
		}

		/// <summary>A shared variable without a value (an undefined element) gets its type's new value, or the default.</summary>
		internal static object Value(JsonElement pValue, Type pType)
		{
			if (typeof(SharedVariable).IsAssignableFrom(pType))
			{
				SharedVariable lVariable = (SharedVariable)Activator.CreateInstance(pType);
				JsonElement lName;
				if (pValue.ValueKind == JsonValueKind.Object && pValue.TryGetProperty("$variable", out lName))
				{
					lVariable.Name = lName.GetString();
					return lVariable;
				}
				Type lValueType = pType.GetProperty("Value").PropertyType;
				object lValue = pValue.ValueKind != JsonValueKind.Undefined ? pValue.Deserialize(lValueType, s_options)
					: lValueType.IsValueType || lValueType.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(lValueType) : null;
				lVariable.SetValue(lValue);
				return lVariable;
			}
			return pValue.Deserialize(pType, s_options);
		}

		public override void Write(Utf8JsonWriter pWriter, Task pValue, JsonSerializerOptions pOptions)
		{
			throw new NotSupportedException("Trees are read, not written.");
		}
	}
}
