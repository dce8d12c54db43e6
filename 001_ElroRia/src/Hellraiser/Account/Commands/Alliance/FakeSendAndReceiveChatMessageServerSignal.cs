/*
 * Handles the server's answer to an alliance chat message and builds the outgoing request.
 * CreateRequest wraps the text in a Request tagged AllianceChatMessage. When the Response arrives,
 * Execute either stores the returned chat entry in the alliance chat model or reports the error
 * code through AccountCallbacks.
 */
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceChatMessage;
using UnityEngine;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	public class SendAndReceiveChatMessageServerSignal : RockyCore.MessageHandling.Signals.ServerClientSignal
	{
	}

	internal class SendAndReceiveChatMessageServerCommand : RockyCore.ProtobufNet.Commands.ProtoNetCommand<Response>
	{
		[Inject]
		public Callbacks.AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public RockyCore.AccountHandling.Models.AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			// Only OK stores the entry. Any other code leaves the chat model untouched and passes
			// the code to the failure listeners.
			switch (Msg.error)
			{
				case Net.Generated.ErrorCodes.OK:
				{
					AccountDataModel.AllianceModel.ChatModel.ParseAndStoreChatEntry(Msg.chatEntry);
					break;
				}
				default:
				{
					AccountCallbacks.OnAllianceChatMessageFailureCallback.Dispatch(Msg.error);
					break;
				}
			}
		}

		public static RockyCore.ProtobufNet.VOs.ISendProtoNetMessageVO CreateRequest(string pText)
		{
			var req = new Request()
			{
				text = pText
			};

			return new Net.VOs.SendProtoNetMessageVO(Net.Generated.Commands.AllianceChatMessage, req);
		}

	}
}
