namespace Core.Payment
{
	public class GamePaymentPackage : IGamePaymentPackage
	{
		public string ProductIdentifier { get; set; }

		public IShopData ShopData { get; set; }

		/// <summary>
		/// The hard currency the package pays out, as the package list sends it.
		/// </summary>
		public string HardCurrency { get; set; }

		public override string ToString()
		{
			return string.Format("ProductIdentifier: {0}, HardCurrency: {1}", ProductIdentifier, HardCurrency);
		}
	}
}
