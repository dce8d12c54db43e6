/*
 * Keeps a small object-to-object map that the damage popup uses to find labels still animating,
 * keyed by the string built from a popup id and an asset name.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Combat.Feedback.Models
{
    class ShortTermMemory : IShortTermMemory
    {
        readonly Dictionary<object, object> memory = new Dictionary<object, object>();

        public void Add(object id, object value)
        {
            // Dictionary.Add throws on a duplicate key, so callers check ContainsKey first.
            memory.Add(id, value);
        }

        public void Remove(object id)
        {
            memory.Remove(id);
        }

        public bool ContainsKey(object id)
        {
            return memory.ContainsKey(id);
        }

        public T TryFind<T>(object id)
        {
            object obj;

            // For a missing id obj stays null, so a reference type T yields null instead of
            // throwing.
            memory.TryGetValue(id, out obj);

            return (T)obj;
        }
    }
}
