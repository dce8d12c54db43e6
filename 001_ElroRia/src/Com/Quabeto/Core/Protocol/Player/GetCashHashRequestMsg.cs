using System.IO;
using ProtoBuf;
using SilentOrbit.ProtocolBuffers;

namespace Com.Quabeto.Core.Protocol.Player
{
    /// <summary>
    /// Core player protocol: asks the server for the hash of the player's cash, for the web shop.
    /// Carries no fields.
    /// </summary>
    [ProtoContract]
    public class GetCashHashRequestMsg : IProtoBuf
    {
        public byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                Serializer.Serialize(stream, this);
                return stream.ToArray();
            }
        }

        public object ToObject(byte[] pData)
        {
            using (MemoryStream stream = new MemoryStream(pData))
            {
                return Serializer.Deserialize<GetCashHashRequestMsg>(stream);
            }
        }
    }
}
