/*
 * Produces a fixed alliance-search answer for offline mode without looking at the search request.
 * CreateFakeResponse fills one AllianceSearchResults list with four hand-written alliances, then
 * appends twenty generated closed alliances, giving 24 entries in all. The hand-written four cover
 * open and closed access, full and part-filled rosters, and several infamy thresholds.
 * OutCommandId labels the answer with the SearchForAlliance command id. Every entry has the same
 * white-on-white crest with the Sadness icon, so rows differ only in text, counts and access.
 */
using ElroRia.Hellraiser.Net.Generated.Alliance.SerchForAlliance;
using ElroRia.RockyCore.ProtobufNet.Utils;
using UnityEngine;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeSearchForAllianceServerCommandServerCommand : ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands.AFakeServerResponseCommand<Request, Response>
	{
		public FakeSearchForAllianceServerCommandServerCommand()
		{
		}

		/// <summary>
		/// Nothing from RequestData is read, so every search returns the same rows in the same
		/// order, whatever its filters.
		/// </summary>
		protected override Response CreateFakeResponse()
		{
			var result = new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceSearchResults();
			// Open access with memberCount equal to memberLimit (20 of 20) and an infamy
			// requirement of 0.
			result.searchResults.Add(new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData
			{
				accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open,
				description = "Open alliance 1 cause we open",
				id = new ElroRia.Hellraiser.Net.Generated.UUID(),
				language = "all",
				memberCount = 20,
				memberLimit = 20,
				name = "Open but full",
				tag = "#OPBFUL",
				requiredInfamy = 0,
				crest = new ElroRia.Hellraiser.Net.Generated.AllianceCrest
				{
					icon = (int)ElroRia.Hellraiser.Net.Generated.AllianceCrest.AllianceCrestIcons.Sadness,
					foregroundColor = ProtoHelper.ConvertColor(Color.white),
					backgroundColor = ProtoHelper.ConvertColor(Color.white)
				}
			});

			// Open with one of twenty seats taken and the lowest non-zero infamy requirement in
			// the list, 1.
			result.searchResults.Add(new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData
			{
				accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.open,
				description = "Open alliance 2",
				id = new ElroRia.Hellraiser.Net.Generated.UUID(),
				language = "en-US",
				memberCount = 1,
				memberLimit = 20,
				name = "Open door policy",
				tag = "#OPEN1P",
				requiredInfamy = 1,
				crest = new ElroRia.Hellraiser.Net.Generated.AllianceCrest
				{
					icon = (int)ElroRia.Hellraiser.Net.Generated.AllianceCrest.AllianceCrestIcons.Sadness,
					foregroundColor = ProtoHelper.ConvertColor(Color.white),
					backgroundColor = ProtoHelper.ConvertColor(Color.white)
				}
			});

			// Closed with 5 of 20 members and the highest infamy requirement in the list, 10000.
			result.searchResults.Add(new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData
			{
				accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.closed,
				description = "Close Door alliance 1",
				id = new ElroRia.Hellraiser.Net.Generated.UUID(),
				language = "pl-PL",
				memberCount = 5,
				memberLimit = 20,
				name = "Closed for winter",
				tag = "#CLOS13",
				requiredInfamy = 10000,
				crest = new ElroRia.Hellraiser.Net.Generated.AllianceCrest
				{
					icon = (int)ElroRia.Hellraiser.Net.Generated.AllianceCrest.AllianceCrestIcons.Sadness,
					foregroundColor = ProtoHelper.ConvertColor(Color.white),
					backgroundColor = ProtoHelper.ConvertColor(Color.white)
				}
			});

			// Closed and full, 20 of 20, with an infamy requirement of 30.
			result.searchResults.Add(new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData
			{
				accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.closed,
				description = "Close Door and full",
				id = new ElroRia.Hellraiser.Net.Generated.UUID(),
				language = "pl-PL",
				memberCount = 20, 
				memberLimit = 20,
				name = "Full Up, Locked",
				tag = "#NOSPAC",
				requiredInfamy = 30,
				crest = new ElroRia.Hellraiser.Net.Generated.AllianceCrest
				{
					icon = (int)ElroRia.Hellraiser.Net.Generated.AllianceCrest.AllianceCrestIcons.Sadness,
					foregroundColor = ProtoHelper.ConvertColor(Color.white),
					backgroundColor = ProtoHelper.ConvertColor(Color.white)
				}
			});

			// Generates twenty closed rows. For i from 0 to 19, memberCount is i + 1, so counts
			// run from 1 to 20 and only the last row (i = 19, tag #FORRR19) is full. All of them
			// share the name "Full Up, Locked" and leave requiredInfamy at the generated type's
			// default.
			for (int i = 0; i < 20; i++)
			{
				result.searchResults.Add(new ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceBasicData
				{
					accessType = ElroRia.Hellraiser.Net.Generated.AllianceCommon.AllianceAccessType.closed,
					description = "For generated list " + i,
					id = new ElroRia.Hellraiser.Net.Generated.UUID(),
					language = "en-US",
					memberCount = i + 1,
					memberLimit = 20,
					name = "Full Up, Locked",
					tag = "#FORRR" + i,
					crest = new ElroRia.Hellraiser.Net.Generated.AllianceCrest
					{
						icon = (int)ElroRia.Hellraiser.Net.Generated.AllianceCrest.AllianceCrestIcons.Sadness,
						foregroundColor = ProtoHelper.ConvertColor(Color.white),
						backgroundColor = ProtoHelper.ConvertColor(Color.white)
					}
				});
			}

			// The error is always OK, because this method has no failure path.
			return new Response()
			{
				error = Net.Generated.ErrorCodes.OK,
				searchResults = result
			};
		}

		/// <summary>
		/// Identifies the fake answer as a SearchForAlliance command.
		/// </summary>
		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.SearchForAlliance; }
		}
	}
}
