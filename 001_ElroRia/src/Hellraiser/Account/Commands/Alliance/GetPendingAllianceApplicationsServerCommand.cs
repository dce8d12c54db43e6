/*
 * Handles the pending alliance applications reply and builds its request. On OK, Execute passes
 * the server's application list to the success callback. Every other code, including the two
 * listed by name, goes to the failure callback.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using GetPendingAllianceApplications = ElroRia.Hellraiser.Net.Generated.Alliance.GetPendingAllianceApplications;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetPendingAllianceApplicationsServerSignal : global::ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal
    {
        
    }
    
    internal class GetPendingAllianceApplicationsServerCommand : ProtoNetCommand<GetPendingAllianceApplications.Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    List<AllianceApplication> applicationList;
                    // A missing wrapper or a missing inner list becomes an empty list. Success
                    // listeners therefore never receive null and can treat no applications as zero
                    // entries.
                    if (Msg.applications != null && Msg.applications.applications != null)
                        applicationList = Msg.applications.applications;
                    else
                        applicationList = new List<AllianceApplication>();
                    AccountCallbacks.OnGetPendingAllianceApplicationsSuccessCallback.Dispatch(applicationList);
                    break;
                // CAP_REACHED and INSUFICIENT_PERMISSIONS share the default branch and reach the
                // failure callback with no separate handling.
                case ErrorCodes.CAP_REACHED:
                case ErrorCodes.INSUFICIENT_PERMISSIONS:
                default:
                    AccountCallbacks.OnGetPendingAllianceApplicationsFailureCallback.Dispatch(Msg.error);
                    break;
            }

        }
        
        /// <summary>
        /// The request has no fields, so the command id alone selects the operation.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest()
        {
            GetPendingAllianceApplications.Request request = new GetPendingAllianceApplications.Request
            {

            };
            return new SendProtoNetMessageVO(Net.Generated.Commands.GetPendingAllianceApplications, request);
        }
    }


}
