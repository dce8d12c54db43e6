/*
 * Four Comparison functions for IListable entries whose data is an EquipmentItemVO. Each compares
 * stars first, then item level, then CollectorsId parsed as an integer, then the item definition
 * id. The four methods differ only in the direction of the star and level steps; the last two
 * tie-breaks always sort ascending. Ascending steps return left minus right and descending ones
 * right minus left.
 */
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using System;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public static class EquipmentSortingHelpers
    {
        /// <summary>
        /// Fewer stars first, then lower level first.
        /// </summary>
        public static int SortHigherStarHigherLevel( IListable x, IListable y )
        {
            // Each data must be an EquipmentItemVO, or the cast throws InvalidCastException.
            Equipment.EquipmentItemVO leftEquipment  = ( Equipment.EquipmentItemVO ) x.data;
            Equipment.EquipmentItemVO rightEquipment = ( Equipment.EquipmentItemVO ) y.data;

            if ( leftEquipment.Stars.CompareTo( rightEquipment.Stars ) == 0 )
            {
                int leftEquipmentLevel = leftEquipment.GetItemLevel;
                int rightEquipmentLevel = rightEquipment.GetItemLevel;

                if ( leftEquipmentLevel.CompareTo( rightEquipmentLevel ) == 0 )
                {
                    // Int32.Parse throws on a null, non-numeric or out-of-range CollectorsId.
                    // Parsing orders "9" before "10", unlike a text comparison.
                    int leftEquipmentCollectorsID = Int32.Parse( leftEquipment.CollectorsId );
                    int rightEquipmentCollectorsID = Int32.Parse( rightEquipment.CollectorsId );

                    if ( rightEquipmentCollectorsID == leftEquipmentCollectorsID )
                    {
                        // The definition id is the last tie-break, so two items differ here only
                        // when stars, level and collectors ID all match.
                        int leftEquipmentItemDefId = leftEquipment.GetItem.id;
                        int rightEquipmentItemDefId = rightEquipment.GetItem.id;

                        return leftEquipmentItemDefId - rightEquipmentItemDefId;
                    }
                    else
                    {
                        return leftEquipmentCollectorsID - rightEquipmentCollectorsID;
                    }
                }
                else
                {
                    return leftEquipmentLevel - rightEquipmentLevel;
                }
            }
            else
            {
                // Left minus right: left 2 stars and right 4 stars give -2, so the 2-star item
                // comes first.
                return leftEquipment.Stars - rightEquipment.Stars;
            }
        }

        /// <summary>
        /// More stars first, then lower level first.
        /// </summary>
        public static int SortLowerStarHigherLevel( IListable x, IListable y )
        {
            Equipment.EquipmentItemVO leftEquipment = ( Equipment.EquipmentItemVO ) x.data;
            Equipment.EquipmentItemVO rightEquipment = ( Equipment.EquipmentItemVO ) y.data;

            if ( leftEquipment.Stars.CompareTo( rightEquipment.Stars ) == 0 )
            {
                int leftEquipmentLevel = leftEquipment.GetItemLevel;
                int rightEquipmentLevel = rightEquipment.GetItemLevel;

                if ( leftEquipmentLevel.CompareTo( rightEquipmentLevel ) == 0 )
                {
                    int leftEquipmentCollectorsID = Int32.Parse( leftEquipment.CollectorsId );
                    int rightEquipmentCollectorsID = Int32.Parse( rightEquipment.CollectorsId );

                    if ( rightEquipmentCollectorsID == leftEquipmentCollectorsID )
                    {
                        int leftEquipmentItemDefId = leftEquipment.GetItem.id;
                        int rightEquipmentItemDefId = rightEquipment.GetItem.id;

                        return leftEquipmentItemDefId - rightEquipmentItemDefId;
                    }
                    else
                    {
                        return leftEquipmentCollectorsID - rightEquipmentCollectorsID;
                    }
                }
                else
                {
                    return leftEquipmentLevel - rightEquipmentLevel;
                }
            }
            else
            {
                // Right minus left reverses the star order: left 2 stars and right 4 stars give 2,
                // so the 4-star item comes first.
                return rightEquipment.Stars - leftEquipment.Stars;
            }
        }

        /// <summary>
        /// Fewer stars first, then higher level first.
        /// </summary>
        public static int SortHigherStarLowerLevel( IListable x, IListable y )
        {
            Equipment.EquipmentItemVO leftEquipment = ( Equipment.EquipmentItemVO ) x.data;
            Equipment.EquipmentItemVO rightEquipment = ( Equipment.EquipmentItemVO ) y.data;

            if ( leftEquipment.Stars.CompareTo( rightEquipment.Stars ) == 0 )
            {
                int leftEquipmentLevel = leftEquipment.GetItemLevel;
                int rightEquipmentLevel = rightEquipment.GetItemLevel;

                if ( leftEquipmentLevel.CompareTo( rightEquipmentLevel ) == 0 )
                {
                    int leftEquipmentCollectorsID = Int32.Parse( leftEquipment.CollectorsId );
                    int rightEquipmentCollectorsID = Int32.Parse( rightEquipment.CollectorsId );

                    if ( rightEquipmentCollectorsID == leftEquipmentCollectorsID )
                    {
                        int leftEquipmentItemDefId = leftEquipment.GetItem.id;
                        int rightEquipmentItemDefId = rightEquipment.GetItem.id;

                        return leftEquipmentItemDefId - rightEquipmentItemDefId;
                    }
                    else
                    {
                        return leftEquipmentCollectorsID - rightEquipmentCollectorsID;
                    }
                }
                else
                {
                    // Right minus left puts the higher level first within a star count: levels 10
                    // and 30 give 20, so level 30 comes first.
                    return rightEquipmentLevel - leftEquipmentLevel;
                }
            }
            else
            {
                return leftEquipment.Stars - rightEquipment.Stars;
            }
        }

        /// <summary>
        /// More stars first, then higher level first.
        /// </summary>
        public static int SortLowerStarLowerLevel( IListable x, IListable y )
        {
            Equipment.EquipmentItemVO leftEquipment = ( Equipment.EquipmentItemVO ) x.data;
            Equipment.EquipmentItemVO rightEquipment = ( Equipment.EquipmentItemVO ) y.data;

            if ( leftEquipment.Stars.CompareTo( rightEquipment.Stars ) == 0 )
            {
                int leftEquipmentLevel = leftEquipment.GetItemLevel;
                int rightEquipmentLevel = rightEquipment.GetItemLevel;

                if ( leftEquipmentLevel.CompareTo( rightEquipmentLevel ) == 0 )
                {
                    int leftEquipmentCollectorsID = Int32.Parse( leftEquipment.CollectorsId );
                    int rightEquipmentCollectorsID = Int32.Parse( rightEquipment.CollectorsId );

                    if ( rightEquipmentCollectorsID == leftEquipmentCollectorsID )
                    {
                        int leftEquipmentItemDefId = leftEquipment.GetItem.id;
                        int rightEquipmentItemDefId = rightEquipment.GetItem.id;

                        return leftEquipmentItemDefId - rightEquipmentItemDefId;
                    }
                    else
                    {
                        return leftEquipmentCollectorsID - rightEquipmentCollectorsID;
                    }
                }
                else
                {
                    // Both star and level steps use right minus left here; only the collectors-ID
                    // and definition-id tie-breaks stay ascending.
                    return rightEquipmentLevel - leftEquipmentLevel;
                }
            }
            else
            {
                return rightEquipment.Stars - leftEquipment.Stars;
            }
        }
    }
}
