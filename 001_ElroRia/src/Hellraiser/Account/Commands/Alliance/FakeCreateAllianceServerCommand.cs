/*
 * Builds an offline reply to founding an alliance, wrapping a full my-alliance info with member
 * status, role 1 and the alliance's basic data.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeCreateAllianceServerCommandServerSignal : ServerClientSignal
	{
	}

	class FakeCreateAllianceServerCommandServerCommand : AFakeServerResponseCommand<Request, Response>
	{
		/// <summary>
		/// Every alliance can be founded offline: as the request describes it, its founder its only
		/// member and its leader (the balancing's leader role).
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			// Name, description, language, access type, required infamy and crest are copied
			// straight from the request; member count 1 and limit 20 are fixed. The id's low bits
			// take the current UTC tick count, so two alliances founded at different ticks get
			// different ids.
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK,
				myAlliance = new Net.Generated.Alliance.GetMyAllianceInfo.Response
				{
					error = Net.Generated.ErrorCodes.OK,
					status = AllianceMemberStatus.member,
					roleId = 1,
					allianceInfo = new AllianceBasicData
					{
						id = new Net.Generated.UUID { leastSigBits = System.DateTime.UtcNow.Ticks },
						name = RequestData.name,
						description = RequestData.description,
						language = RequestData.language,
						accessType = RequestData.accessType,
						requiredInfamy = RequestData.requiredInfamy,
						crest = RequestData.crest,
						memberCount = 1,
						memberLimit = 20,
					}
				}
			};
		}

		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.CreateAlliance; }
		}
	}
}
