/*
 * Builds the offline reply for an alliance application's verdict, with no error and accepted set
 * to false. Handled by AllianceApplicationResolutionServerCommand, such a reply takes its else
 * branch and resets the member status to none.
 */
using ElroRia.Hellraiser.Net.Generated;
using AllianceApplicationResolution = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeAllianceApplicationResolutionServerCommandServerSignal : ServerClientSignal
    {
    }

    internal class FakeAllianceApplicationResolutionServerCommandServerCommand : AFakeServerResponseCommand<AllianceApplicationResolution.Request, AllianceApplicationResolution.Response>
    {
        /// <summary>
        /// The application is declined.
        /// </summary>
        protected override AllianceApplicationResolution.Response CreateFakeResponse()
        {
            return new AllianceApplicationResolution.Response
            {
                error = ErrorCodes.OK,
                accepted = false
            };
        }

        /// <summary>
        /// The command id this reply is returned under, the same one whose Request and Response
        /// types the class is built on.
        /// </summary>
        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.AllianceApplicationResolution; } }
    }
}
