/*
 * Builds an offline push that one alliance member has come online, with no error.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberOnline = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberOnline;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeAllianceMemberOnlineServerSignal : ServerClientSignal
    {
    }

    internal class FakeAllianceMemberOnlineServerCommand : AFakeServerResponseCommand<AllianceMemberOnline.Request, AllianceMemberOnline.Response>
    {
        /// <summary>
        /// The second fake member comes online.
        /// </summary>
        protected override AllianceMemberOnline.Response CreateFakeResponse()
        {
            // Player id 2 is the id FakeGetAllianceMemberServerCommand gives its second entry,
            // "Member 1" (ids run i + 1 for i from 0 to 9), so the flag lands on a member the
            // offline list holds.
            return new AllianceMemberOnline.Response
            {
                error = ErrorCodes.OK,
                playerId = new UUID { leastSigBits = 2 },
                isOnline = true
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceMemberOnline; } }
    }
}
