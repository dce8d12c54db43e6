/*
 * Builds FinishQuest requests and handles the server's answer to them. On a non-OK error code it
 * shows the error popup and stops. Otherwise it forwards the obtained products and the finished
 * ids to AccountCallbacks.OnFinishQuestCallback, which ActiveQuestManager listens to.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Quests.FinishQuest;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.Hellraiser.Quests.Commands
{
	public class FinishQuestServerSignal : ServerClientSignal
	{
		//Nothing to Add
	}

	internal class FinishQuestServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public UIManager UiManager { get; set; }
		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(Msg.error));
				return;
			}

			// The ids come from the request this response answers, not from the response, so the
			// callback receives exactly the ids that were sent.
			var finishedQuestFinished = ((Request)Request).id;

			AccountCallbacks.OnFinishQuestCallback.Dispatch(Msg.obtainedProducts, finishedQuestFinished);
		}

		public static ISendProtoNetMessageVO CreateRequest(List<string> questID)
		{
			var request = new Request();
			// Every given id is added to the request's id list, so one message can finish several
			// quests.
			request.id.AddRange(questID);


			return new SendProtoNetMessageVO(ElroRia.Hellraiser.Net.Generated.Commands.FinishQuest,
			                                 request);
		}
	}
}
