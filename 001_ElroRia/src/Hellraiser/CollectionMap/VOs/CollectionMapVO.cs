using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;

namespace ElroRia.Hellraiser.CollectionMap.VOs
{
    /// <summary>
    /// A player's collection map: an entry per collector id.
    /// </summary>
    public class CollectionMapVO
    {
        public CollectionMapVO()
        {
            Collection = new Dictionary<string, CollectionMapEntryData>();
        }

        public Dictionary<string, CollectionMapEntryData> Collection { get; private set; }

        /// <summary>
        /// Adds the entry or replaces its state and new flag.
        /// </summary>
        public void UpdateEntry(string collectorsId, CollectionMapEntryState state, bool isNew)
        {
            CollectionMapEntryData entry;
            if (Collection.TryGetValue(collectorsId, out entry))
            {
                entry.State = state;
                entry.IsNew = isNew;
            }
            else
            {
                Collection.Add(collectorsId, new CollectionMapEntryData(state, isNew));
            }
        }
    }
}
