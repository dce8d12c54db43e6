/*
 * Wraps a server ShopItem as shop display data. Title and description come from localization keys
 * built from the item id. The price string combines an inline currency sprite with the localized
 * amount. The Currency object is created once, in the constructor, from the item's currency.
 */
using Core.Localization;
using Core.Payment;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.ShopCommon;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using System.Collections;

namespace ElroRia.Hellraiser.Shop.VOs
{
	public class HellraiserShopData : IShopData
	{
		public Currency currency;
		public string Description {
			get {
				// For an item id "pack1" the key looked up is "pack1_name".
				return Localize.Text(string.Format("{0}_name",LocalShopItem.itemId));
			}
		}

		public HellraiserShopData (ShopItem product)
		{
			LocalShopItem = product;
			currency = new Currency(LocalShopItem.currency);
		}

		public ShopItem LocalShopItem{ get; private set; }

		public string PriceAsString {
			get {
				var inlineIconName = CurrencyHelper.GetInlineIconName(currency);
				// Currency id 2 gets sprite size 130; every other id gets 145.
				string scale = currency.Id == 2 ? "130" : "145";

				var key = "shopItem_price_field";
				var par = new Hashtable(){
					{"{ICN}", "<size=" + scale + "><sprite name=" + inlineIconName + "></size>"},
					{"{COST}", Localize.Number(currency.Amount)},
				};

				return Localize.Text(key, par);
			}
		}
		
		public string Title {
			get {
				return  Localize.Text(string.Format("{0}_description",LocalShopItem.itemId));
			}
		}

		public string Currency {
			get {
				return LocalShopItem.currency.ToString();
			}
		}
	}
}
