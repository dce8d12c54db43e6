/*
 * Immutable holder for a single equipment item id, set only through the constructor.
 */
namespace ElroRia.Hellraiser.Equipment.VOs
{
    public class IdentifyEquipItemVO
    {
        public IdentifyEquipItemVO( int itemId )
        {
            ItemId = itemId;
        }

        public int ItemId { get; private set; }
    }
}
