/*
 * Tracks requests that have been sent and are still waiting for a response, keyed by command id,
 * so at most one request per id is pending. Init creates the store and subscribes to
 * OnConnectionComplete, which resends every pending request after a connection completes.
 * Responses take their entries out through RemoveFromRequests, and HasEnqueuedMessages reports
 * whether any request is still outstanding.
 */
using Core.Net;
using System.Collections.Generic;
using strange.framework.api;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

namespace ElroRia.RockyCore.MessageHandling.Models {
    public class SentMessagesModel {
        private Dictionary<int, ISendProtoNetMessageVO> sentRequests;

        #region Injected members
        [Inject]
        public ServerConnectionCallbacks ServerConnectionCallbacks { get; set; }
        [Inject]
        public ISocketService SocketService { get; set; }
        [Inject]
        public UIManager UiManager { get; set; }
        #endregion
        
        public bool HasEnqueuedMessages {
            get {return sentRequests.Count > 0;}
        }

        [PostConstruct]
        public void Init() {
            this.sentRequests = new Dictionary<int, ISendProtoNetMessageVO>();
			this.ServerConnectionCallbacks.OnConnectionComplete += OnConnectionComplete;
        }

        /// <summary>
        /// A duplicate command id returns false and leaves the earlier request stored; the new
        /// request is not kept.
        /// </summary>
        public bool AddInSentRequests(ISendProtoNetMessageVO request) {
            if (sentRequests.ContainsKey(request.CmdId)) {
                return false;
            }
            sentRequests.Add(request.CmdId, request);
            return true;
        }

        /// <summary>
        /// Returns null when no request is pending under this id; otherwise it removes the request
        /// and returns it.
        /// </summary>
        public ISendProtoNetMessageVO RemoveFromRequests(int cmdID) {
            ISendProtoNetMessageVO request = null;
            if (sentRequests.ContainsKey(cmdID)) {
                request = sentRequests[cmdID];
                sentRequests.Remove(cmdID);
            }
			return request;
        }

        /// <summary>
        /// Entries stay in the dictionary after the resend and are removed only when their
        /// responses arrive.
        /// </summary>
        private void OnConnectionComplete()
        {
            // resend all messages we still have in the queue
            foreach(KeyValuePair<int, ISendProtoNetMessageVO> unansweredRequest in sentRequests)
            {
                SocketService.Send(unansweredRequest.Value.CreateBinaryCommand());
            }
        }

        public void ClearAllRequestsAndCommands()
        {
            sentRequests.Clear();
        }
    }
}
