/*
 * Small string formatting helpers for debug output.
 */
using System.Collections.Generic;
using System.Text;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// Prints each pair as a tab-indented 'key' : 'value', line between braces; the first line
        /// break comes from AppendLine and the rest are plain \n.
        /// </summary>
        public static string PrintDict<T1, T2>(IDictionary<T1, T2> dict)
        {
            var builder = new StringBuilder("{").AppendLine();
            foreach (var kvp in dict)
            {
                builder.Append("\t'").Append(kvp.Key).Append("' : '").Append(kvp.Value).Append("',\n");
            }
            builder.Append("}");
            return builder.ToString();
        }

        public static string GetComparissonSign(string l, string r)
        {
            return (l == r) ? " == " : " != ";
        }
    }
}
