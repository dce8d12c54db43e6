/*
 * Builds an offline reply to a member role change, with no error.
 */
using ElroRia.Hellraiser.Net.Generated;
using ChangeAllianceMemberRole = ElroRia.Hellraiser.Net.Generated.Alliance.ChangeAllianceMemberRole;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeChangeAllianceMemberRoleServerCommandServerSignal : ServerClientSignal
    {
    }

    internal class FakeChangeAllianceMemberRoleServerCommandServerCommand : AFakeServerResponseCommand<ChangeAllianceMemberRole.Request, ChangeAllianceMemberRole.Response>
    {
        /// <summary>
        /// The second fake member gets role 1.
        /// </summary>
        protected override ChangeAllianceMemberRole.Response CreateFakeResponse()
        {
            // Player id 2 matches "Member 1" from FakeGetAllianceMemberServerCommand, whose role 2
            // would become 1 in ChangeAllianceMemberRoleServerCommand. The player's own role
            // changes too only if the own account id equals that UUID.
            return new ChangeAllianceMemberRole.Response
            {
                error = ErrorCodes.OK,
                playerId = new UUID { leastSigBits = 2 },
                roleId = 1
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.ChangeAllianceMemberRole; } }
    }
}
