using Core.Net;
using ElroRia.Hellraiser.OfflineMode.Services;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ProtoBuf;
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses.Commands
{
	/// <summary>
	/// Base of every offline reply. It runs for a request that FakeServerConnectionService handed
	/// over, reads the request into RequestData, asks the subclass for the reply and hands that back
	/// to the connection under OutCommandId, as the server would answer it.
	/// </summary>
	public abstract class AFakeServerResponseCommand<TRequest, TResponse> : Command where TResponse : IExtensible
	{
		/// <summary>
		/// The sent request, as the connection received it.
		/// </summary>
		[Inject]
		public ServerMessageVO ServerMessageVo { get; set; }

		[Inject]
		public ISocketService SocketService { get; set; }

		/// <summary>
		/// The request the client sent, read before CreateFakeResponse runs.
		/// </summary>
		protected TRequest RequestData { get; private set; }

		protected abstract TResponse CreateFakeResponse();

		/// <summary>
		/// The command id the reply goes out under.
		/// </summary>
		protected abstract Net.Generated.Commands OutCommandId { get; }

		public override void Execute()
		{
			RequestData = ProtoHelper.DeserializeProtoObject<TRequest>(ServerMessageVo.payload);

			TResponse response = CreateFakeResponse();

			Deliver(OutCommandId, response);
		}

		/// <summary>
		/// Hands a message to the connection under pCommandId, as the server would send it (the reply, or a push before it).
		/// </summary>
		protected void Deliver<TMessage>(Net.Generated.Commands pCommandId, TMessage pMessage) where TMessage : IExtensible
		{
			((FakeServerConnectionService)SocketService).Receive(new BinaryServerCommand((int)pCommandId, ProtoHelper.SerializeProtoObject(pMessage)));
		}
	}
}
