using System;
using Billing;

namespace Core.Payment
{
	/// <summary>
	/// Buys packages in the store and has the game server verify the receipt; the package list
	/// comes from the game server. Usable once the network controller is set.
	/// </summary>
	public class PaymentService : IPaymentService, IPaymentServiceInternal
	{
		public event Action<IGamePaymentPackage[]> OnProductInfosReceived;
		public event Action<string> OnPurchaseSuccess;
		public event Action<PaymentErrorVO> OnPurchaseFailed;

		private INetworkController _networkController;

		public void SetNetworkController(INetworkController networkController)
		{
			_networkController = networkController;
		}

		public void Init(Action<bool> onInitialized)
		{
			onInitialized(_networkController != null && BillingStore.IsAvailable);
		}

		public void GetProductInfos()
		{
			_networkController.RequestPackageList();
		}

		/// <summary>
		/// A purchase the store does not complete fails with its error; a paid one is verified by
		/// the server before it counts.
		/// </summary>
		public void BuyPackage(IGamePaymentPackage package)
		{
			BillingStore.Purchase(package.ProductIdentifier,
				receipt => _networkController.VerifyReceipt(package.ProductIdentifier, receipt),
				(errorCode, message) => RaisePurchaseFailed(new PaymentErrorVO(errorCode, message)));
		}

		/// <summary>
		/// The store keeps no session here that a pause would have to hold.
		/// </summary>
		public void Pause(bool pauseStatus)
		{
		}

		public void OnPackageListReceived(IGamePaymentPackage[] packages)
		{
			if (OnProductInfosReceived != null)
			{
				OnProductInfosReceived(packages);
			}
		}

		public void OnReceiptVerified(string productIdentifier, bool valid)
		{
			if (!valid)
			{
				RaisePurchaseFailed(new PaymentErrorVO(-1, "The server rejected the receipt for " + productIdentifier));
			}
			else if (OnPurchaseSuccess != null)
			{
				OnPurchaseSuccess(productIdentifier);
			}
		}

		private void RaisePurchaseFailed(PaymentErrorVO error)
		{
			if (OnPurchaseFailed != null)
			{
				OnPurchaseFailed(error);
			}
		}

		public void Dispose()
		{
			OnProductInfosReceived = null;
			OnPurchaseSuccess = null;
			OnPurchaseFailed = null;
		}
	}
}
