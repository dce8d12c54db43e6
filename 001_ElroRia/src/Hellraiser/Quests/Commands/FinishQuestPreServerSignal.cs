/*
 * Turns a list of quest ids into a FinishQuest network request. The signal carries the ids, and
 * the command builds the request with FinishQuestServerCommand.CreateRequest and passes it to
 * SendProtoNetMessageSignal.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.ProtobufNet.Commands;

using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Quests.Commands
{
	public class FinishQuestPreServerSignal : Signal<List<string>>
	{ }
	
	public class FinishQuestPreServerCommand : strange.extensions.command.impl.Command
	{
		[Inject]
		public List<string> QuestId { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }
		
		public override void Execute()
		{
			SendProtoNetMessageSignal.Dispatch(FinishQuestServerCommand.CreateRequest(QuestId));
		}
	}
}
