/*
 * Comparison functions over boxed EquipmentItemVO values, ordering by stars, then item level, then
 * CollectorsId as a string. The two methods differ only in the direction of the star and level
 * steps. Both break final ties with right.CompareTo(left), a text comparison in reverse.
 */
namespace ElroRia.Hellraiser.Helpers.Utils
{
    public static class EquipmentSortingHelper
    {
        public static int AscendingSort(object left, object right)
        {
            // Arguments must be EquipmentItemVO instances; anything else throws
            // InvalidCastException.
            Hellraiser.Equipment.EquipmentItemVO leftEquipment = (Hellraiser.Equipment.EquipmentItemVO)left;
            Hellraiser.Equipment.EquipmentItemVO rightEquipment = (Hellraiser.Equipment.EquipmentItemVO)right;

            if (rightEquipment.Stars == leftEquipment.Stars)
            {
                if (rightEquipment.GetItemLevel == leftEquipment.GetItemLevel)
                {
                    // CollectorsId is compared as text, not as a number, and in reverse: with left
                    // "9" and right "10", "10".CompareTo("9") is negative, so "9" sorts first.
                    return rightEquipment.CollectorsId.CompareTo(leftEquipment.CollectorsId);
                }
                else
                {
                    return rightEquipment.GetItemLevel - leftEquipment.GetItemLevel;
                }
            }
            else
            {
                // Right minus left puts more stars first: left 3 stars and right 5 stars give 2,
                // so the 3-star item sorts after the 5-star one. Level follows the same rule.
                return rightEquipment.Stars - leftEquipment.Stars;
            }
        }

        public static int DescendingSort(object left, object right)
        {
            Hellraiser.Equipment.EquipmentItemVO leftEquipment = (Hellraiser.Equipment.EquipmentItemVO)left;
            Hellraiser.Equipment.EquipmentItemVO rightEquipment = (Hellraiser.Equipment.EquipmentItemVO)right;

            if (rightEquipment.Stars == leftEquipment.Stars)
            {
                if (rightEquipment.GetItemLevel == leftEquipment.GetItemLevel)
                {
                    return rightEquipment.CollectorsId.CompareTo(leftEquipment.CollectorsId);
                }
                else
                {
                    return leftEquipment.GetItemLevel - rightEquipment.GetItemLevel;
                }
            }
            else
            {
                // Left minus right here puts fewer stars, and fewer levels, first.
                return leftEquipment.Stars - rightEquipment.Stars;
            }
        }
    }
}
