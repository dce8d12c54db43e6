using System;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account;
using GetCurrencies = ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies;
using ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeCheatServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Answers "AddCurrency &lt;id&gt; &lt;amount&gt;": the given currency comes back as an obtained product,
	/// and its new amount, the client's own with the added one, is pushed first, as the server
	/// pushes changed currencies. Offline there is no account to change otherwise, so other
	/// cheats are refused.
	/// </summary>
	public class FakeCheatServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public CashModel CashModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			string[] parts = (RequestData.cheat ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int currencyId;
			int amount;
			if (parts.Length != 3 || parts[0] != "AddCurrency" || !int.TryParse(parts[1], out currencyId) || !int.TryParse(parts[2], out amount))
			{
				return new Response { error = ErrorCodes.INVALID_PARAMETER, output = "Not available offline: " + RequestData.cheat };
			}

			Response response = new Response { error = ErrorCodes.OK, output = RequestData.cheat, obtainedProducts = new ObtainedProducts() };
			response.obtainedProducts.obtainedProducts.Add(new ObtainedProduct { currencyId = currencyId, amount = amount });
			GetCurrencies.Response currencies = new GetCurrencies.Response { error = ErrorCodes.OK };
			currencies.currencies.Add(new Currency { id = currencyId, amount = (int)CashModel.GetAmount(currencyId) + amount });
			Deliver(Net.Generated.Commands.GetCurrencies, currencies);
			return response;
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.Cheat; } }
	}
}
