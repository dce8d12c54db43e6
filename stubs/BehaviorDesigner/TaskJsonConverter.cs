// Stand-in for the behaviour-tree runtime's asset format: a task of a shipped tree is a JSON object
// naming its class ("$type", the full name, e.g. "BehaviorDesigner.Runtime.Tasks.Sequence" or one of
// the game's actions) and giving its public fields by name; a shared variable is given by its value,
// an enum by its name, a parent's Children as a list of tasks.
using System;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BehaviorDesigner.Runtime.Tasks
{
	public class TaskJsonConverter : JsonConverter<Task>
	{
		private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

		public override Task Read(ref Utf8JsonReader pReader, Type pTypeToConvert, JsonSerializerOptions pOptions)
		{
			using (JsonDocument lDocument = JsonDocument.ParseValue(ref pReader))
			{
				JsonElement lTask = lDocument.RootElement;
				string lTypeName = lTask.GetProperty("$type").GetString();
				Type lType = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(lTypeName)).FirstOrDefault(t => t != null);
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

		private static object Value(JsonElement pValue, Type pType)
		{
			if (typeof(SharedVariable).IsAssignableFrom(pType))
			{
				SharedVariable lVariable = (SharedVariable)Activator.CreateInstance(pType);
				Type lValueType = pType.GetProperty("Value").PropertyType;
				lVariable.SetValue(pValue.Deserialize(lValueType, s_options));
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
