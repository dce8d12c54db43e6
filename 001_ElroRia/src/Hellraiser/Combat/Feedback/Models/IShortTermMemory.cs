/*
 * Defines an object-keyed store with add, remove, key checks and typed retrieval.
 */
namespace ElroRia.Hellraiser.Combat.Feedback.Models
{
 public interface IShortTermMemory
 {
    void Add(object id, object value);
    void Remove(object id);
    bool ContainsKey(object id);
    T TryFind<T>(object id);
 }
}
