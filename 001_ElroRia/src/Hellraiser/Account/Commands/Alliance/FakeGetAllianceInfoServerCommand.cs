/*
 * Builds an offline alliance info reply for whatever alliance id is asked, with no error and fixed
 * details.
 */
using ElroRia.Hellraiser.Net.Generated;
using GetAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceInfo;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeGetAllianceInfoServerCommandServerSignal : ServerClientSignal
    {
    }

    internal class FakeGetAllianceInfoServerCommandServerCommand : AFakeServerResponseCommand<GetAllianceInfo.Request, GetAllianceInfo.Response>
    {
        /// <summary>
        /// An open alliance with the requested id.
        /// </summary>
        protected override GetAllianceInfo.Response CreateFakeResponse()
        {
            // The id comes back as requested and its low bits name the alliance: an id with
            // leastSigBits 5 gives the name "Alliance 5" and the tag "TAG5". Member count 10 of
            // 20, language en-US and the description are fixed; fields not set here, such as the
            // crest, stay unset.
            return new GetAllianceInfo.Response
            {
                error = ErrorCodes.OK,
                allianceInfo = new Net.Generated.AllianceCommon.AllianceBasicData
                {
                    accessType = Net.Generated.AllianceCommon.AllianceAccessType.open,
                    description = "Alliance description",
                    id = RequestData.allianceId,
                    language = "en-US",
                    memberCount = 10,
                    memberLimit = 20,
                    name = "Alliance " + RequestData.allianceId.leastSigBits,
                    tag = "TAG" + RequestData.allianceId.leastSigBits,
                },
            };
        }

        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetAllianceInfo; } }
    }
}
