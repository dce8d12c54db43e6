/*
 * Builds an offline reply to joining an alliance: member status, role 2, and basic data for the
 * requested id.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.JoinAlliance;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeJoinAllianceServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeJoinAllianceServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Joins the requested alliance as a plain member (the balancing's member role), with an
		/// empty chat.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			// Only the id comes from the request; name "Alliance", language en-US, open access,
			// member count 1 and limit 20 are fixed, whatever alliance is joined. The chat
			// messages object is created empty rather than left null.
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK,
				myAlliance = new Net.Generated.Alliance.GetMyAllianceInfo.Response
				{
					error = Net.Generated.ErrorCodes.OK,
					status = AllianceMemberStatus.member,
					roleId = 2,
					allianceInfo = new AllianceBasicData
					{
						id = RequestData.allianceId,
						name = "Alliance",
						language = "en-US",
						accessType = AllianceAccessType.open,
						memberCount = 1,
						memberLimit = 20,
					}
				},
				allianceChatMessages = new AllianceChatMessages()
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.JoinAlliance; }
		}
	}
}
