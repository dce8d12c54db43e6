/*
 * Builds an offline reply to kicking an alliance member, whose error depends only on the request.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.KickAllianceMember;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeKickAllianceMemberServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeKickAllianceMemberServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Any member can be kicked offline; an empty player id names no member.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			// A null player id gives INVALID_PARAMETER; any other id gives OK, without checking it
			// against a member list.
			return new Response
			{
				error = RequestData.playerId == null ? Net.Generated.ErrorCodes.INVALID_PARAMETER : Net.Generated.ErrorCodes.OK
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.KickAllianceMember; }
		}
	}
}
