/*
 * Holds an outgoing message: a command enum value plus a payload in one of two protobuf forms, a
 * protobuf-net IExtensible or a SilentOrbit IProtoBuf. CreateBinaryCommand turns it into a
 * BinaryServerCommand keyed by the enum's integer value.
 */
using Core.Net;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ProtoBuf;
using SilentOrbit.ProtocolBuffers;

namespace ElroRia.Hellraiser.Net.VOs
{
    public class SendProtoNetMessageVO : ISendProtoNetMessageVO
    {
        Generated.Commands cmd;
        IExtensible proto;
        IProtoBuf silentOrbitProto;

        public SendProtoNetMessageVO(Generated.Commands cmd, IExtensible proto, IProtoBuf silentOrbitProto = null)
        {
            this.cmd = cmd;
            this.proto = proto;
            this.silentOrbitProto = silentOrbitProto;
        }

        public int CmdId
        {
            get
            {
                // The id sent is the enum's underlying integer, so renumbering Generated.Commands
                // changes what goes out.
                return (int)this.cmd;
            }
        }

        public string CmdName
        {
            get
            {
                return this.cmd.ToString();
            }
        }

        public IExtensible Proto
        {
            get { return this.proto; }
        }

        public IProtoBuf SilentOrbitProto
        {
            get { return this.silentOrbitProto; }
        }

        public BinaryServerCommand CreateBinaryCommand()
        {
            byte[] proto;

            // The SilentOrbit payload wins whenever it is set, so Proto is serialized only when
            // the optional third constructor argument was left null.
            if (SilentOrbitProto != null)
            {
                proto = SilentOrbitProto.ToBytes();
            }
            else
            {
                proto = ProtoHelper.SerializeProtoObject(Proto);
            }

            return new BinaryServerCommand(CmdId, proto);
        }
    }
}
