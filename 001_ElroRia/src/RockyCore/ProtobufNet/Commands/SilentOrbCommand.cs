/*
 * Base command for responses decoded with SilentOrbit-generated types. Injection supplies
 * ServerMessageVo, then PostConstruct decodes the payload into Msg. Request exposes the proto of
 * the pending request this response answers, or null.
 */
using ElroRia.RockyCore.MessageHandling.VOs;
using ProtoBuf;
using SilentOrbit.ProtocolBuffers;
using strange.extensions.command.impl;

namespace ElroRia.RockyCore.ProtobufNet.Commands
{
    internal abstract class SilentOrbCommand<T> : Command
        where T : IProtoBuf, new()
    {
        protected SilentOrbCommand() {}

        [Inject]
        public ServerMessageVO ServerMessageVo { get; set; }

        public T Msg { get; protected set; }

        public IExtensible Request {
            get {
                return ServerMessageVo.request != null ? ServerMessageVo.request.Proto : null;
            }
        }

        [PostConstruct]
        public virtual void DeserializeProtoObject()
        {
            // default(T) is non-null only for value types. For reference types a new instance is
            // created, so ToObject has an instance to be called on.
            T tmp = default(T) != null ? default(T) : new T();
            // ToObject's result is cast through object because its static type is not T.
            Msg = (T)(object)tmp.ToObject(ServerMessageVo.payload);
        }
    }
}
