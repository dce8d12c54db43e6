using System;
using Core.Payment;

namespace Sources.ElroRia.Hellraiser.OfflineMode.Services
{
	/// <summary>
	/// The offline payment service: there is no store to reach, so it offers no packages and every
	/// purchase fails.
	/// </summary>
	public class FakePayments : IPaymentService
	{
		public event Action<IGamePaymentPackage[]> OnProductInfosReceived;
		public event Action<string> OnPurchaseSuccess;
		public event Action<PaymentErrorVO> OnPurchaseFailed;

		public void Init(Action<bool> onInitialized)
		{
			onInitialized(false);
		}

		public void GetProductInfos()
		{
			if (OnProductInfosReceived != null)
			{
				OnProductInfosReceived(new IGamePaymentPackage[0]);
			}
		}

		public void BuyPackage(IGamePaymentPackage package)
		{
			if (OnPurchaseFailed != null)
			{
				OnPurchaseFailed(new PaymentErrorVO(-1, "No store in offline mode"));
			}
		}

		public void Pause(bool pauseStatus)
		{
		}

		public void Dispose()
		{
		}
	}
}
