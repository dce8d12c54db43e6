using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.Login;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeLoginSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Logs in whatever account the client sends: the account data is the request's credentials and
	/// the player the client already knows.
	/// </summary>
	public class FakeLoginCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				accountData = new AccountData
				{
					accountId = new UUID { mostSigBits = 0, leastSigBits = RequestData.accountHash },
					playerId = AccountDataModel.PlayerId,
					mail = RequestData.mail,
					password = RequestData.password,
					name = RequestData.mail,
					accountHash = RequestData.accountHash,
					defaultAcc = true,
				}
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.Login; } }
	}
}
