using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
	/// <summary>
	/// Data for the prompt that confirms buying a shop item with in-game currency: the item id, its
	/// price, and the callback run on confirm with the item id, the price and the expected amount.
	/// </summary>
	public class ShopPurchaseConfirmationPopupVO : IViewPropertiesVO
	{
		public ShopPurchaseConfirmationPopupVO(string itemId, Currency price, Action<string, Currency, Currency> onConfirmAction)
		{
			ItemId = itemId;
			Price = price;
			OnConfirmAction = onConfirmAction;
		}

		public string ItemId { get; private set; }
		public Currency Price { get; private set; }
		public Action<string, Currency, Currency> OnConfirmAction { get; private set; }
	}
}
