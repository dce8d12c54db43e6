/*
 * Supplies a fixed OK response to the alliance season rewards availability request for offline
 * use. CreateFakeResponse returns one alliance ranking entry at rank 3 with 99998 points and a
 * white crest with icon 1. OutCommandId matches the command id that
 * GetAvailableSeasonRewardsServerCommand.CreateRequest sends, and that handler's OK branch passes
 * the whole response to AllianceModel.SetAwaitingRewards.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceSeasonRewardsAvailable = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Utils;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    /// <summary>
    /// Declares no members, so only its type tells it apart from other signals.
    /// </summary>
    internal class FakeGetAvailableSeasonRewardsServerSignal : ServerClientSignal
    {
        
    }

    internal class FakeGetAvailableSeasonRewardsServerCommand : AFakeServerResponseCommand<AllianceSeasonRewardsAvailable.Request, AllianceSeasonRewardsAvailable.Response>
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        /// <summary>
        /// Each call builds a new response object, so no state is shared between calls.
        /// </summary>
        protected override AllianceSeasonRewardsAvailable.Response CreateFakeResponse()
        {
            return new AllianceSeasonRewardsAvailable.Response
            {
                error = ErrorCodes.OK,
                allianceInfo = new AllianceRankingEntry()
                {
                    allianceId = new UUID(),
                    crest = new AllianceCrest()
                    {
                        icon = 1,
                        backgroundColor = UnityEngine.Color.white.ConvertColor(),
                        foregroundColor = UnityEngine.Color.white.ConvertColor()
                    },
                    name = "some fake alliance name",
                    points = 99998,
                    rank = 3,
                }
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceSeasonRewardsAvailable; } }
    }
}
