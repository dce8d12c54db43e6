/*
 * Adapts a server ShopItem to the payment package type: the item id becomes the product
 * identifier, ItemType starts at none, and the item is wrapped in HellraiserShopData. Customs
 * stays null until set, and the parameterless constructor sets nothing.
 */
using Core.Payment;
using ElroRia.Hellraiser.Net.Generated.ShopCommon;

namespace ElroRia.Hellraiser.Shop.VOs
{
	public class PaymentPackageVO : GamePaymentPackage
	{
		public PaymentPackageVO()
		{

		}
		public PaymentPackageVO(ShopItem shopItem)
		{
			ProductIdentifier = shopItem.itemId;
			ItemType = SpecialShopItemTypeEnum.none;
			ShopData = new HellraiserShopData(shopItem);
		}

		public PayoutsAndMetaDataVO Customs { get; set; }

		public SpecialShopItemTypeEnum ItemType { get; set; }

		public override string ToString()
		{
			return string.Format("PaymentPackageVO [{0}; Customs: {1}, ItemType: {2}]", base.ToString(), Customs, ItemType);
		}
	}
}
