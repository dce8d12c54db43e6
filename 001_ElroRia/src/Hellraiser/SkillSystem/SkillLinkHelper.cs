/*
 * Converts skill link tables between JSON and dictionaries keyed first by an integer and then by
 * ESkillAssignment. Deserialize reads JSON with string keys at both levels, then parses the outer
 * keys as integers and the inner keys as enum names. Serialize writes the typed dictionary back
 * out as pretty-printed JSON.
 */
using System.Collections.Generic;
using System.Text;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;
using Pathfinding.Serialization.JsonFx;

namespace ElroRia.Hellraiser.SkillSystem
{
    public static class SkillLinkHelper
    {
        private static readonly JsonWriterSettings JSON_SERIALIZER_SETTINGS = new JsonWriterSettings {PrettyPrint = true};

        public static Dictionary<int, Dictionary<ESkillAssignment, SkillID>> Deserialize(string skillLinksJson)
        {
            var parsed = JsonReader.Deserialize<Dictionary<string, Dictionary<string, SkillID>>>(skillLinksJson);

            return ConvertParsedResult(parsed);
        }

        private static Dictionary<int, Dictionary<ESkillAssignment, SkillID>> ConvertParsedResult(
            Dictionary<string, Dictionary<string, SkillID>> parsed)
        {
            var dictionary = new Dictionary<int, Dictionary<ESkillAssignment, SkillID>>();

            foreach (var pair in parsed)
            {
                // int.Parse throws on a non-numeric key. Keys such as "7" and "07" both become 7,
                // which makes Add below throw on the duplicate.
                var formerId = int.Parse(pair.Key);

                var convertedInnerContent = ConvertInnerContent(pair.Value);

                dictionary.Add(formerId, convertedInnerContent);
            }

            return dictionary;
        }

        private static Dictionary<ESkillAssignment, SkillID> ConvertInnerContent(Dictionary<string, SkillID> value)
        {
            var dictionary = new Dictionary<ESkillAssignment, SkillID>();

            foreach (var pair in value)
            {
                // Enum.Parse matches member names case-sensitively and throws on an unknown name.
                // A numeric string is taken as the underlying value.
                var slotKey = (ESkillAssignment) System.Enum.Parse(typeof (ESkillAssignment), pair.Key);

                dictionary.Add(slotKey, pair.Value);
            }
            return dictionary;
        }

        public static string Serialize(Dictionary<int, Dictionary<ESkillAssignment, SkillID>> actors)
        {
            var stringBuilder = new StringBuilder();
            using (var jsonWriter = new JsonWriter(stringBuilder, JSON_SERIALIZER_SETTINGS))
            {
                jsonWriter.Write(actors);
            }

            return stringBuilder.ToString();
        }
    }
}
