/*
 * Exposes a payment package's product identifier and shop data, for reading only.
 */
namespace Core.Payment
{
	public interface IGamePaymentPackage
	{
		string ProductIdentifier { get; }

		IShopData ShopData { get; }
	}
}
