// Stand-in for the app store's billing service. No store can be reached here, so every purchase
// answers unpaid (it fails); only a test's own call may set AnswerPaid.
using System;

namespace Billing
{
	public static class BillingStore
	{
		public static bool IsAvailable { get { return true; } }

		/// <summary>
		/// Set only by a test: then a purchase is paid and answered with a receipt.
		/// </summary>
		public static bool AnswerPaid { get; set; }

		public static void Purchase(string pProductId, Action<string> pOnPaid, Action<int, string> pOnFailed)
		{
			if (AnswerPaid)
			{
				pOnPaid("receipt:" + pProductId + ":" + Guid.NewGuid().ToString("N"));
			}
			else
			{
				pOnFailed(-1, "The store did not complete the purchase of " + pProductId);
			}
		}
	}
}
