/*
 * The server's answer to GetCashHashRequestMsg, sent as protobuf-net bytes. ToBytes writes the two
 * tagged fields to a byte array, and ToObject reads such an array back.
 */
using System.IO;
using ProtoBuf;
using SilentOrbit.ProtocolBuffers;

namespace Com.Quabeto.Core.Protocol.Player
{
    /// <summary>
    /// Core player protocol: the server's answer with the cash hash; ErrorCode 0 means success.
    /// </summary>
    [ProtoContract]
    public class GetCashHashResponseMsg : IProtoBuf
    {
        [ProtoMember(1)]
        public uint ErrorCode { get; set; }

        [ProtoMember(2)]
        public string CashHash { get; set; }

        public byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Returns a new message rather than filling this one, so the caller has to cast the
        /// result.
        /// </summary>
        public object ToObject(byte[] pData)
        {
            using (MemoryStream stream = new MemoryStream(pData))
            {
                return Serializer.Deserialize<GetCashHashResponseMsg>(stream);
            }
        }
    }
}
