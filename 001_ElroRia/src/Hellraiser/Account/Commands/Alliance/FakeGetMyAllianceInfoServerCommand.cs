/*
 * Returns a made-up GetMyAllianceInfo OK response describing one open alliance, for use in place
 * of a server reply, under the command id that GetMyAllianceInfoServerCommand.CreateRequest sends.
 */
using System;
using ElroRia.Hellraiser.Net.Generated;
using GetMyAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    internal class FakeGetMyAllianceInfoServerCommandServerSignal : ServerClientSignal
    {
        
    }

    internal class FakeGetMyAllianceInfoServerCommandServerCommand : AFakeServerResponseCommand<GetMyAllianceInfo.Request, GetMyAllianceInfo.Response>
    {
        protected override GetMyAllianceInfo.Response CreateFakeResponse()
        {
            // Only error and allianceInfo are set. String concatenation yields the name Alliance 1
            // and the tag GENAU1, with 10 of 20 member slots filled. requiredInfamy comes from
            // System.Random.Next(150), so it changes on each call and falls between 0 and 149
            // inclusive.
            return new GetMyAllianceInfo.Response
            {
                error = ErrorCodes.OK,
                allianceInfo = new Net.Generated.AllianceCommon.AllianceBasicData
                {
                    accessType = Net.Generated.AllianceCommon.AllianceAccessType.open,
                    description = "Alliance descritopn for alliance id " + 1,
                    id = new Net.Generated.UUID(),
                    language = "en-US",
                    memberCount = 10,
                    memberLimit = 20,
                    name = "Alliance " + 1,
                    requiredInfamy = new System.Random().Next(150),
                    tag = "GENAU" + 1,
                },
            };
        }
        protected override Net.Generated.Commands OutCommandId { get { return Net.Generated.Commands.GetMyAllianceInfo; } }
    }
}
