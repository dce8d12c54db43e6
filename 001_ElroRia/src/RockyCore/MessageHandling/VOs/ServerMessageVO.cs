/*
 * Holds one received command: its id and raw payload, plus the pending request it answers.
 * ServerResponseCommand fills in that request before dispatch.
 */
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.RockyCore.MessageHandling.VOs
{
    public class ServerMessageVO
    {
        public ServerMessageVO(int cmdId, byte[] payload)
        {
            this.cmdId = cmdId;
            this.payload = payload;
        }

        public int cmdId;
        public byte[] payload;

        /// <summary>
        /// Null when no pending request matched the command id.
        /// </summary>
        public ISendProtoNetMessageVO request;
    }
}
