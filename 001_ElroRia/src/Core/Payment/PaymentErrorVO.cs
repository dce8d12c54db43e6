namespace Core.Payment
{
	/// <summary>
	/// A failed purchase. Negative codes are failures the player is told about.
	/// </summary>
	public class PaymentErrorVO
	{
		public PaymentErrorVO(int errorCode, string message)
		{
			ErrorCode = errorCode;
			Message = message;
		}

		public int ErrorCode { get; private set; }

		public string Message { get; private set; }
	}
}
