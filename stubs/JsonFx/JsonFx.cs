// Replacement for the JsonFx JSON reader and writer (Pathfinding.Serialization.JsonFx), handing the
// work on to Newtonsoft.Json: public fields and properties, dictionaries with string or enum keys.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public static class JsonReader
	{
		public static object Deserialize(string pJson, Type pType)
		{
			return JsonConvert.DeserializeObject(pJson, pType);
		}

		public static T Deserialize<T>(string pJson)
		{
			return JsonConvert.DeserializeObject<T>(pJson);
		}
	}

	public class JsonWriterSettings
	{
		public bool PrettyPrint { get; set; }
	}

	public class JsonWriter : IDisposable
	{
		private readonly TextWriter _output;
		private readonly JsonWriterSettings _settings;

		public JsonWriter(StringBuilder pOutput, JsonWriterSettings pSettings)
		{
			_output = new StringWriter(pOutput);
			_settings = pSettings ?? new JsonWriterSettings();
		}

		public void Write(object pValue)
		{
			_output.Write(JsonConvert.SerializeObject(pValue, _settings.PrettyPrint ? Formatting.Indented : Formatting.None));
			_output.Flush();
		}

		public void Dispose()
		{
			_output.Dispose();
		}
	}
}
