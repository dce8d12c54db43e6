using System.Collections.Generic;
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
        protected override AllianceRankingPage.Response CreateFakeResponse()
        {
            List<AllianceRankingEntry> entriesList = new List<AllianceRankingEntry>();
            // Fifty top entries with ranks 0 to 49. Points fall by 100 per rank, from 5000 at rank
            // 0 to 100 at rank 49.
            for (int i = 0; i < 50; i++)
            {
                AllianceRankingEntry entry = new AllianceRankingEntry();
                entry.crest = new AllianceCrest
                {
                    icon = 1,
                    foregroundColor = UnityEngine.Color.white.ConvertColor(),
                    backgroundColor = UnityEngine.Color.white.ConvertColor()
                };
                entry.allianceId = new UUID();
                entry.name = "Aliance " + i;
                entry.rank = i;
                entry.points = (50 - i) * 100;
                entriesList.Add(entry);
            }

            List<AllianceRankingEntry> playerScopeList = new List<AllianceRankingEntry>();
            // Five player-scope entries named 50 to 54. They reuse ranks 0 to 4 and points 5000 to
            // 4600, so they overlap the top entries' ranks and scores.
            for (int i = 0; i < 5; i++)
            {
                AllianceRankingEntry entry = new AllianceRankingEntry();
                entry.crest = new AllianceCrest
                {
                    icon = 1,
                    foregroundColor = UnityEngine.Color.white.ConvertColor(),
                    backgroundColor = UnityEngine.Color.white.ConvertColor()
                };
                entry.allianceId = new UUID();
                entry.name = "Aliance " + (50 + i);
                entry.rank = i;
                entry.points = (50 - i) * 100;
                playerScopeList.Add(entry);
            }
            
            AllianceRankingPage.Response fakeResponse = new AllianceRankingPage.Response();
            fakeResponse.entries.AddRange(entriesList);
            fakeResponse.playerScopeEntries.AddRange(playerScopeList);
            fakeResponse.error = ErrorCodes.OK;
            // Set to 5 while 50 top entries are sent.
            fakeResponse.topEntryAmount = 5;

            return fakeResponse;
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceRankingPage; } }
    }
}
