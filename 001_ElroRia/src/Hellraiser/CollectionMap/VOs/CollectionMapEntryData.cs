using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;

namespace ElroRia.Hellraiser.CollectionMap.VOs
{
    /// <summary>
    /// One collector's place on a collection map: how far the player got with it and whether the
    /// player has yet to see that change.
    /// </summary>
    public class CollectionMapEntryData
    {
        public CollectionMapEntryData(CollectionMapEntryState state, bool isNew)
        {
            State = state;
            IsNew = isNew;
        }

        public CollectionMapEntryState State { get; set; }

        public bool IsNew { get; set; }
    }
}
