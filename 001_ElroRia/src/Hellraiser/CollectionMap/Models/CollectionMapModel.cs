using System.Collections.Generic;
using ElroRia.Hellraiser.CollectionMap.VOs;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;

namespace ElroRia.Hellraiser.CollectionMap.Models
{
    /// <summary>
    /// The player's own collection map and the map of the player last visited.
    /// </summary>
    public class CollectionMapModel
    {
        public CollectionMapModel()
        {
            MyCollectionVO = new CollectionMapVO();
            VisitorCollectionVO = new CollectionMapVO();
        }

        public CollectionMapVO MyCollectionVO { get; private set; }

        public CollectionMapVO VisitorCollectionVO { get; private set; }

        public void UpdateMyCollectionEntry(string collectorsId, CollectionMapEntryState state, bool isNew)
        {
            MyCollectionVO.UpdateEntry(collectorsId, state, isNew);
        }

        /// <summary>
        /// The entries the player has now seen lose their new flag.
        /// </summary>
        public void MarkMyEntriesSeen(IEnumerable<string> collectorsIds)
        {
            foreach (string collectorsId in collectorsIds)
            {
                CollectionMapEntryData entry;
                if (MyCollectionVO.Collection.TryGetValue(collectorsId, out entry))
                {
                    entry.IsNew = false;
                }
            }
        }

        /// <summary>
        /// Replaces the visited player's map with the entries the server sent.
        /// </summary>
        public void SetVisitorCollection(List<CollectionMapEntry> entries)
        {
            ClearVisitorCollection();
            for (int i = 0; i < entries.Count; i++)
            {
                VisitorCollectionVO.UpdateEntry(entries[i].collectorsId, entries[i].state, entries[i].isNew);
            }
        }

        public void ClearVisitorCollection()
        {
            VisitorCollectionVO = new CollectionMapVO();
        }
    }
}
