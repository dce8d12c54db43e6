/*
 * Base command for responses decoded with protobuf-net. Injection supplies ServerMessageVo, then
 * PostConstruct deserializes its payload into Msg as type T. Request exposes the proto of the
 * pending request this response answers, or null when there was none.
 */
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ProtoBuf;
using strange.extensions.command.impl;

namespace ElroRia.RockyCore.ProtobufNet.Commands
{
	internal abstract class ProtoNetCommand<T> : Command
	{
		protected ProtoNetCommand() {}

		[Inject]
		public ServerMessageVO ServerMessageVo{ get; set;}

		public T Msg { get; protected set; }

		public IExtensible Request {
			get {
				return ServerMessageVo.request != null ? ServerMessageVo.request.Proto : null;
			}
		}

		[PostConstruct]
		public virtual void DeserializeProtoObject()
		{
			Msg = ProtoHelper.DeserializeProtoObject<T>(ServerMessageVo.payload);
		}
    }
}
