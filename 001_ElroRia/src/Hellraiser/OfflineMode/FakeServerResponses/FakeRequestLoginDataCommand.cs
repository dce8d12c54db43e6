using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.Register;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeRegisterAccountSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Registers the account the client asks for and hands back its login data: the request's name,
	/// mail, password and hash, for the player the client already knows.
	/// </summary>
	public class FakeRequestLoginDataCommand : AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			return new Response
			{
				error = ErrorCodes.OK,
				playerId = AccountDataModel.PlayerId,
				mail = RequestData.mail,
				password = RequestData.password,
				name = RequestData.name,
				accountHash = RequestData.accountHash,
				hasUserSetMail = RequestData.hasUserSetMail,
			};
		}

		protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.Register; } }
	}
}
