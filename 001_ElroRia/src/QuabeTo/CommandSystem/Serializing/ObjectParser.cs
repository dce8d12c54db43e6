/*
 * Parse turns the text into a JSON token tree and hands the root to ParseValue, which picks one
 * reading per token in a fixed order: custom serializer, external asset, enum, array, object, and
 * plain conversion last. ParseObject creates the instance and calls ParseValue again for each
 * member, so nesting of any depth is read by this recursion. The serializer registry is static and
 * shared, so a serializer added through AddCustomSerializer applies to every later parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;
using QuabeTo.CommandSystem.Attributes;

namespace QuabeTo.CommandSystem.Serializing
{
	/// <summary>
	/// Builds objects from their serialized text: a JSON object names its class under "type" and
	/// holds one entry per field or property. Lists are arrays, enums their names, [ExternalAsset]
	/// members {"asset": name, "bundle": bundle} resolved through the loader; types with a custom
	/// serializer are read by it.
	/// </summary>
	public static class ObjectParser
	{
		/// <summary>
		/// Called with the asset name, the bundle and the member's declared type; ParseValue
		/// returns its result unchanged.
		/// </summary>
		public delegate UnityEngine.Object AssetLoader(string assetName, string bundle, Type type);

		private static readonly Dictionary<Type, ICustomObjectSerializer> customSerializers = new Dictionary<Type, ICustomObjectSerializer>();

		public static bool HasCustomSerializerForType(Type type)
		{
			return customSerializers.ContainsKey(type);
		}

		public static void AddCustomSerializer(ICustomObjectSerializer serializer)
		{
			// Indexer assignment, so registering a second serializer for the same type replaces
			// the first instead of throwing.
			customSerializers[serializer.objectType] = serializer;
		}

		public static T Parse<T>(string text, AssetLoader loadAsset)
		{
			return (T)ParseValue(JToken.Parse(text), typeof(T), false, loadAsset);
		}

		private static object ParseValue(JToken token, Type type, bool isExternalAsset, AssetLoader loadAsset)
		{
			if (token == null || token.Type == JTokenType.Null) return null;
			ICustomObjectSerializer serializer;
			// Matched on the exact type only, so a serializer for a base class is not used for a
			// subclass; it is checked before the external-asset flag, so it wins even on
			// [ExternalAsset] members.
			if (customSerializers.TryGetValue(type, out serializer))
			{
				return serializer.ParseObject(token.ToObject<object>());
			}
			if (isExternalAsset)
			{
				return loadAsset((string)token["asset"], (string)token["bundle"], type);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, token.ToString());
			}
			if (token is JArray)
			{
				// For T[] the element type, otherwise the first generic argument, so a List<Hero>
				// member reads each item as Hero.
				Type itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
				foreach (JToken item in (JArray)token)
				{
					list.Add(ParseValue(item, itemType, false, loadAsset));
				}
				// Items are first collected in a List of the item type; an array member gets them
				// copied into a new array of the same length, e.g. three items give a length-3
				// array.
				if (!type.IsArray) return list;
				Array array = Array.CreateInstance(itemType, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			if (token is JObject)
			{
				return ParseObject((JObject)token, type, loadAsset);
			}
			return token.ToObject(type);
		}

		private static object ParseObject(JObject json, Type type, AssetLoader loadAsset)
		{
			if (json["type"] != null)
			{
				// An unknown "type" name falls back to the declared type; the type needs a
				// parameterless constructor for Activator.CreateInstance.
				type = FindType((string)json["type"]) ?? type;
			}
			object result = Activator.CreateInstance(type);
			foreach (JProperty property in json.Properties())
			{
				if (property.Name == "type") continue;
				MemberInfo[] members = type.GetMember(property.Name, MemberTypes.Field | MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// JSON keys that match no field or property, public or not, are skipped silently,
				// and matching is by exact, case-sensitive name.
				if (members.Length == 0) continue;
				bool isExternalAsset = members[0].IsDefined(typeof(ExternalAssetAttribute), true);
				FieldInfo field = members[0] as FieldInfo;
				if (field != null)
				{
					field.SetValue(result, ParseValue(property.Value, field.FieldType, isExternalAsset, loadAsset));
				}
				else
				{
					PropertyInfo prop = (PropertyInfo)members[0];
					prop.SetValue(result, ParseValue(property.Value, prop.PropertyType, isExternalAsset, loadAsset), null);
				}
			}
			return result;
		}

		private static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				// The first pass needs the full name with namespace; the second, slower pass
				// matches the short Name alone and returns the first hit in assembly order.
				Type type = assembly.GetType(name);
				if (type != null) return type;
			}
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type type in types)
				{
					if (type != null && type.Name == name) return type;
				}
			}
			return null;
		}
	}
}
