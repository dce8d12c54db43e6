/*
 * Builds a recommended-alliances reply for offline play. It covers each mix of open or closed
 * access with full or free membership, then appends a random number of extra closed alliances. The
 * result is wrapped in an AllianceSearchResults and returned with error OK, under the command id
 * that GetRecommendedAlliancesServerCommand.CreateRequest sends. That handler pads the list with
 * client-made alliances if it is still shorter than the balancing count.
 */
using ElroRia.Hellraiser.Net.Generated;
using GetRecommendedAlliances = ElroRia.Hellraiser.Net.Generated.Alliance.GetRecommendedAlliances;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Utils;
using UnityEngine;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    /// <summary>
    /// Adds no members; only its type sets it apart from ServerClientSignal.
    /// </summary>
    internal class FakeGetRecommendedAlliancesServerSignal : ServerClientSignal
    {
        
    }

    internal class FakeGetRecommendedAlliancesServerCommand : AFakeServerResponseCommand<GetRecommendedAlliances.Request, GetRecommendedAlliances.Response>
    {
        protected override GetRecommendedAlliances.Response CreateFakeResponse()
        {
            AllianceSearchResults allianceSearchResults = new AllianceSearchResults();
            // Open and full: 20 of 20 members, no infamy requirement, and language all.
            allianceSearchResults.searchResults.Add( new AllianceBasicData
            {
                accessType = AllianceAccessType.open,
                description = "Open alliance 1 cause we open",
                id = new Net.Generated.UUID(),
                language = "all",
                memberCount = 20,
                memberLimit = 20,
                name = "Open but full",
                tag = "#OPBFUL",
                requiredInfamy = 0,
                crest = new AllianceCrest
                {
                    icon = 1,
                    foregroundColor = Color.white.ConvertColor(),
                    backgroundColor = Color.white.ConvertColor()
                }
            });
            // Open with room: a single member and a required infamy of 1.
            allianceSearchResults.searchResults.Add( new AllianceBasicData
            {
                accessType = AllianceAccessType.open,
                description = "Open alliance 2",
                id = new Net.Generated.UUID(),
                language = "en-US",
                memberCount = 1,
                memberLimit = 20,
                name = "Open door policy",
                tag = "#OPEN1P",
                requiredInfamy = 1,
                crest = new AllianceCrest
                {
                    icon = 2,
                    foregroundColor = Color.white.ConvertColor(),
                    backgroundColor = Color.white.ConvertColor()
                }
            });
            // Closed with room: 5 of 20 members and 200 infamy required.
            allianceSearchResults.searchResults.Add( new AllianceBasicData
            {
                accessType = AllianceAccessType.closed,
                description = "Close Door alliance 1",
                id = new Net.Generated.UUID(),
                language = "pl-PL",
                memberCount = 5,
                memberLimit = 20,
                name = "Closed for winter",
                tag = "#CLOS13",
                requiredInfamy = 200,
                crest = new AllianceCrest
                {
                    icon = 3,
                    foregroundColor = Color.white.ConvertColor(),
                    backgroundColor = Color.white.ConvertColor()
                }
            });
            // Closed and full, with the highest infamy requirement of 10000.
            allianceSearchResults.searchResults.Add( new AllianceBasicData
            {
                accessType = AllianceAccessType.closed,
                description = "Close Door and full",
                id = new Net.Generated.UUID(),
                language = "pl-PL",
                memberCount = 20,
                memberLimit = 20,
                name = "Full Up, Locked",
                tag = "#NOSPAC",
                requiredInfamy = 10000,
                crest = new AllianceCrest
                {
                    icon = 4,
                    foregroundColor = Color.white.ConvertColor(),
                    backgroundColor = Color.white.ConvertColor()
                }
            });
            // Random resolves to UnityEngine.Random, whose integer Range excludes its upper bound,
            // and the bound is drawn again on every check of the condition. The loop runs at least
            // once, because every draw is at least 1 and i starts at 0. It runs at most 19 times,
            // because no draw exceeds 19. Example: draws of 7, then 3, then 2 add two entries and
            // stop when i = 2.
            for (int i = 0; i < Random.Range(1, 20); i++)
            {
                // Member counts are drawn from 0 to 19, so these extra entries are never full;
                // requiredInfamy is left at its default.
                allianceSearchResults.searchResults.Add( new AllianceBasicData
                {
                    accessType = AllianceAccessType.closed,
                    description = "Random recommended",
                    id = new Net.Generated.UUID(),
                    language = "pl-PL",
                    memberCount = Random.Range(0, 20),
                    memberLimit = 20,
                    name = "Random stuff",
                    tag = "#RNG",
                    crest = new AllianceCrest
                    {
                        icon = 5,
                        foregroundColor = Color.white.ConvertColor(),
                        backgroundColor = Color.white.ConvertColor()
                    }
                });
            }

            // Four fixed entries plus 1 to 19 random ones give a reply holding 5 to 23 alliances.
            return new GetRecommendedAlliances.Response
            {
                error = ErrorCodes.OK,
                alliances = allianceSearchResults,
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetRecommandedAlliances; } }
    }
}
