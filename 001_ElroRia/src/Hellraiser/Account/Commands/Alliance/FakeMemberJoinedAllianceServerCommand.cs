/*
 * Builds an offline push that a new member has joined the alliance, with no error.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceMemberJoined = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberJoined;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeMemberJoinedAllianceServerSignal : ServerClientSignal
    {
    }

    internal class FakeMemberJoinedAllianceServerCommand : AFakeServerResponseCommand<AllianceMemberJoined.Request, AllianceMemberJoined.Response>
    {
        /// <summary>
        /// An eleventh member joins, online.
        /// </summary>
        protected override AllianceMemberJoined.Response CreateFakeResponse()
        {
            // Id 11 follows the ten ids 1 to 10 of FakeGetAllianceMemberServerCommand, and "Member
            // 10" keeps that naming, where the name number is the id minus one. Role 0 differs
            // from the role 2 of those ten, and the newcomer is online.
            return new AllianceMemberJoined.Response
            {
                error = ErrorCodes.OK,
                member = new AllianceMember
                {
                    playerId = new UUID { leastSigBits = 11 },
                    name = "Member 10",
                    roleId = 0,
                    isOnline = true
                }
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceMemberJoined; } }
    }
}
