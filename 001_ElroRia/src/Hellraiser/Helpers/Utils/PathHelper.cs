/*
 * Joins any number of path parts by folding them through Path.Combine, starting from an empty
 * string.
 */
using System.IO;
using System.Linq;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public class PathHelper
    {
        public static string Combine(params string[] pathParts)
        {
            return pathParts.Aggregate(string.Empty, Path.Combine);
        }
    }
}
