/*
 * Answers an alliance chat message offline by echoing it back. CreateFakeResponse copies the sent
 * text into a chat entry and always returns it with error OK. The entry carries a fixed display
 * name, the current time and the local account's id. OutCommandId labels the answer
 * AllianceChatMessage.
 */
using System;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Net.Generated.Alliance.AllianceChatMessage;
using ElroRia.Hellraiser.Net.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeSendAndReceiveChatMessageServerSignal : RockyCore.MessageHandling.Signals.ServerClientSignal
	{
	}

	class FakeSendAndReceiveChatMessageServerCommand : Hellraiser.OfflineMode.FakeServerResponses.Commands.AFakeServerResponseCommand<Request, Response>
	{
		[Inject]
		public RockyCore.AccountHandling.Models.AccountDataModel AccountDataModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			// The timestamp is in Unix seconds from the local clock, narrowed to int.
			Net.Generated.AllianceCommon.AllianceChatEntry fakeEntry = new Net.Generated.AllianceCommon.AllianceChatEntry
			{
				name = "Fake Name",
				text = RequestData.text,
				timestamp = (int)DateTime.Now.ToUnixUtcTimeSeconds(),
				senderId = AccountDataModel.ID.ToServer()
			};
			return new Response
			{
				error = Net.Generated.ErrorCodes.OK,
				chatEntry = fakeEntry
			};
		}
		protected override Net.Generated.Commands OutCommandId
		{
			get { return Net.Generated.Commands.AllianceChatMessage; }
		}

	}
}
