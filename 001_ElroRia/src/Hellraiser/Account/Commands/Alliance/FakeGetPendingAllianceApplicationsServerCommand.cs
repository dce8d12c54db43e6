/*
 * Produces a fixed pending-applications reply holding two applicants, for offline testing of the
 * applications list. OutCommandId matches the id that
 * GetPendingAllianceApplicationsServerCommand.CreateRequest sends.
 */
using ElroRia.Hellraiser.Net.Generated;
using GetPendingAllianceApplications = ElroRia.Hellraiser.Net.Generated.Alliance.GetPendingAllianceApplications;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeGetPendingAllianceApplicationsServerCommandServerSignal : ServerClientSignal
    {
        
    }

    internal class FakeGetPendingAllianceApplicationsServerCommandServerCommand : AFakeServerResponseCommand<GetPendingAllianceApplications.Request, GetPendingAllianceApplications.Response>
    {
        protected override GetPendingAllianceApplications.Response CreateFakeResponse()
        {
            // The wrapper is populated rather than left null, so the real handler's null check
            // passes these two entries straight to its success callback.
            AllianceApplications applications = new AllianceApplications();
            applications.applications.Add(new AllianceApplication
            {
                infamyPoints = 1,
                message = "I wanna join the alliance",
                playerId = new Net.Generated.UUID(),
                playerName = "Player1234",
            });
            // The second applicant has 2000 infamy against the first's 1, which gives the list two
            // very different infamy values.
            applications.applications.Add(new AllianceApplication
            {
                infamyPoints = 2000,
                message = "Bacon Bacon Bacon!",
                playerId = new Net.Generated.UUID(),
                playerName = "SirOink",
            });

            return new GetPendingAllianceApplications.Response
            {
                error = ErrorCodes.OK,
                applications = applications,
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetPendingAllianceApplications; } }
    }
}
