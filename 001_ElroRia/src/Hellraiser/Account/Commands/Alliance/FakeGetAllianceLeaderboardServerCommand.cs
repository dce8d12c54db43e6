/*
 * Builds an offline alliance ranking page of twenty entries, with no error, and marks the last of
 * them as the player's scope entry.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceRankingPage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPage;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Utils;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeGetAllianceLeaderboardServerSignal : ServerClientSignal
    {
    }

    internal class FakeGetAllianceLeaderboardServerCommand : AFakeServerResponseCommand<AllianceRankingPage.Request, AllianceRankingPage.Response>
    {
        /// <summary>
        /// Twenty top entries, ranks 0 to 19 with points falling by 100 per rank; the player's
        /// alliance is the last of them.
        /// </summary>
        protected override AllianceRankingPage.Response CreateFakeResponse()
        {
            AllianceRankingPage.Response fakeResponse = new AllianceRankingPage.Response();
            // For i from 0 to 19 each entry gets id i + 1, name "Alliance i", rank i and points
            // (20 - i) * 100, so i = 0 gets 2000 points and i = 19 gets 100.
            for (int i = 0; i < 20; i++)
            {
                AllianceRankingEntry entry = new AllianceRankingEntry();
                // Every entry shares icon 1 and white foreground and background colors, passed
                // through ConvertColor.
                entry.crest = new AllianceCrest
                {
                    icon = 1,
                    foregroundColor = UnityEngine.Color.white.ConvertColor(),
                    backgroundColor = UnityEngine.Color.white.ConvertColor()
                };
                entry.allianceId = new UUID { leastSigBits = i + 1 };
                entry.name = "Alliance " + i;
                entry.rank = i;
                entry.points = (20 - i) * 100;
                fakeResponse.entries.Add(entry);
            }

            // The same entry object sits in both lists, the top twenty and the player scope;
            // topEntryAmount 20 matches the loop count.
            fakeResponse.playerScopeEntries.Add(fakeResponse.entries[19]);
            fakeResponse.error = ErrorCodes.OK;
            fakeResponse.topEntryAmount = 20;

            return fakeResponse;
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceRankingPage; } }
    }
}
