/*
 * Payments with the server: requests the package list and verifies receipts; disposable.
 */
using System;

namespace Core.Payment
{
	public interface INetworkController : IDisposable
	{
		void RequestPackageList();
		void VerifyReceipt(string productIdentifier, string receipt);
	}
}
