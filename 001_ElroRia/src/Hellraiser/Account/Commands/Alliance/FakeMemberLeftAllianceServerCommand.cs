/*
 * Builds an offline push that a member has left the alliance, with no error.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberLeft = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberLeft;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeMemberLeftAllianceServerSignal : ServerClientSignal
    {
    }

    internal class FakeMemberLeftAllianceServerCommand : AFakeServerResponseCommand<AllianceMemberLeft.Request, AllianceMemberLeft.Response>
    {
        /// <summary>
        /// The last of the ten fake members leaves.
        /// </summary>
        protected override AllianceMemberLeft.Response CreateFakeResponse()
        {
            // Id 10 is the tenth entry, "Member 9", of FakeGetAllianceMemberServerCommand, whose
            // ids run 1 to 10; the push carries only the id, no other member data.
            return new AllianceMemberLeft.Response
            {
                error = ErrorCodes.OK,
                playerId = new UUID { leastSigBits = 10 }
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceMemberLeft; } }
    }
}
