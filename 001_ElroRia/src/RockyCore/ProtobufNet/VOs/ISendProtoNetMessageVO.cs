using Core.Net;
using ProtoBuf;
using SilentOrbit.ProtocolBuffers;

namespace ElroRia.RockyCore.ProtobufNet.VOs
{
    /// <summary>
    /// Carries a protobuf-net IExtensible and a SilentOrbit IProtoBuf, one for each serializer
    /// library.
    /// </summary>
    public interface ISendProtoNetMessageVO
    {
        /// <summary>
        /// This request's command ID.
        /// </summary>
        int CmdId { get; }

        /// <summary>
        /// This request's command's name.
        /// </summary>
        string CmdName { get; }

        /// <summary>
        /// This request's proto buffer object.
        /// </summary>
        IExtensible Proto { get; }

        /// <summary>
        /// This request's silentorbit proto buffer object.
        /// </summary>
        IProtoBuf SilentOrbitProto { get; }

        /// <summary>
        /// Wraps this request's command id and proto into the binary command sent to the server.
        /// </summary>
        BinaryServerCommand CreateBinaryCommand();
    }
}
