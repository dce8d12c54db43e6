namespace Core.Payment
{
	/// <summary>
	/// How the payment network controller hands the server's answers back to the service.
	/// </summary>
	public interface IPaymentServiceInternal
	{
		void OnPackageListReceived(IGamePaymentPackage[] packages);
		void OnReceiptVerified(string productIdentifier, bool valid);
	}
}
