namespace Core.Payment
{
	/// <summary>
	/// The payment service of the Facebook canvas build; it buys through the same store path.
	/// </summary>
	public class PaymentServiceFacebook : PaymentService
	{
	}
}
