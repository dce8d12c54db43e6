/*
 * Sends an alliance search text and passes the matching alliances, converted to
 * AllianceBasicDataVO, to the search success callback. Nothing is stored in a model. Errors go to
 * the failure callback.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using SerchForAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.SerchForAlliance;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class SearchForAllianceServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// Passes on the alliances whose name or tag matched the search text.
    /// </summary>
    internal class SearchForAllianceServerCommand : ProtoNetCommand<SerchForAlliance.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The nested searchResults list is converted as a whole. The order the server
                    // sent is kept for the callback.
                    AccountCallbacks.OnAllianceSearchSuccessCallback.Dispatch(AllianceBasicDataVO.FromServer(Msg.searchResults.searchResults));
                    break;
                default:
                    AccountCallbacks.OnAllianceSearchFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// The search text is put into the request as given, with no trimming or length check here.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(string pSearchText)
        {
            SerchForAlliance.Request request = new SerchForAlliance.Request
            {
                searchString = pSearchText
            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.SearchForAlliance, request);
        }
    }
}
