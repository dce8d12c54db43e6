using System;

namespace Core.Payment
{
	/// <summary>
	/// Real-money purchases. Init reports whether payments can be used; the package list arrives
	/// through OnProductInfosReceived after GetProductInfos.
	/// </summary>
	public interface IPaymentService : IDisposable
	{
		event Action<IGamePaymentPackage[]> OnProductInfosReceived;
		event Action<string> OnPurchaseSuccess;
		event Action<PaymentErrorVO> OnPurchaseFailed;

		void Init(Action<bool> onInitialized);
		void GetProductInfos();
		void BuyPackage(IGamePaymentPackage package);
		void Pause(bool pauseStatus);
	}
}
