/*
 * Static helpers that pull an EquipmentItem out of server product data. GetItemFromObtained
 * returns the item of the first product that carries one and skips the others. Both methods return
 * null when the input, its list or the item is null.
 */
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Equipment
{
    public static class EquipmentParser
    {
        public static EquipmentItem GetItemFromObtained( ObtainedProducts products )
        {
            if( products != null && products.obtainedProducts != null )
            {
                for( int i = 0; i < products.obtainedProducts.Count; i++ )
                {
                    if( products.obtainedProducts[i].equipmentItem != null )
                    {
                        return products.obtainedProducts[i].equipmentItem;
                    }
                }
            }
            return null;
        }

        public static EquipmentItem GetItemFromProduct( ObtainedProduct product )
        {
            if( product != null && product.equipmentItem != null )
            {
                return product.equipmentItem;
            }
            return null;
        }
    }
}
