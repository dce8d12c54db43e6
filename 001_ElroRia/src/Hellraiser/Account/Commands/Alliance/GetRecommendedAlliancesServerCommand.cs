/*
 * Handles the recommended-alliances reply. The server's search results are converted to
 * AllianceBasicDataVO objects, topped up with client-generated alliances from AllianceModel, and
 * dispatched to the success callback; any non-OK code goes to the failure callback. CreateRequest
 * sends the given language string with the request.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Net.Generated;
using GetRecommendedAlliances = ElroRia.Hellraiser.Net.Generated.Alliance.GetRecommendedAlliances;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetRecommendedAlliancesServerSignal : global::ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal
    {
        
    }

    internal class GetRecommendedAlliancesServerCommand : ProtoNetCommand<GetRecommendedAlliances.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        [Inject]
        public LocaModel LocaModel { get; set; }
        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    List<AllianceBasicDataVO> allianceList = AllianceBasicDataVO.FromServer(Msg.alliances.searchResults);
                    // Padding only ever adds. If the server returns 3 alliances and
                    // BalancingRecommendedgAllianceCount is 5, two random ones are appended; a
                    // reply of 8 is passed on with all 8 kept.
                    while (allianceList.Count < AccountDataModel.AllianceModel.BalancingRecommendedgAllianceCount)
                    {
                        //add random fake instead of open alliances
                        allianceList.Add(AccountDataModel.AllianceModel.GetRandomAllianceData(LocaModel));
                    }

                    // When this static flag is set, one more random alliance is appended after
                    // padding, so with the numbers above the list would hold 6.
                    if (AllianceModel.ALWAYS_SHOW_ATLEAST_ONE_CLIENT_SUGGESTED_ALLIANCE_DEBUG)
                    {
                        allianceList.Add(AccountDataModel.AllianceModel.GetRandomAllianceData(LocaModel));
                    }
                    AccountCallbacks.OnGetRecommendedAlliancesSuccessCallback.Dispatch(allianceList);
                    break;
                default:
                    AccountCallbacks.OnGetRecommendedAlliancesFailureCallback.Dispatch(Msg.error);
                    break;
            }

        }
        
        /// <summary>
        /// pLanguage is copied into the request unchanged.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(string pLanguage)
        {
            GetRecommendedAlliances.Request request = new GetRecommendedAlliances.Request
            {
                language = pLanguage
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.GetRecommandedAlliances, request);
        }
    }

}
