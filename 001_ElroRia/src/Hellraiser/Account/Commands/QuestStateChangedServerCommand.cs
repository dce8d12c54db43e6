/*
 * Handles a quest-state update from the server. On OK it hands the server's active quest list to
 * ActiveQuestManager. Any other code is only logged, so the local quest state stays as it was.
 * CreateRequest builds an empty message for this command id.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.SimpleLogger;
using JetBrains.Annotations;
using Response = ElroRia.Hellraiser.Net.Generated.Quests.QuestStateChanged.Response;
using Request = ElroRia.Hellraiser.Net.Generated.Quests.QuestStateChanged.Request;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class QuestStateChangedServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class QuestStateChangedServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The server's activeQuests list is passed as received; how it is merged with
                    // local quests is decided inside ActiveQuestManager.
                    ActiveQuestManager.UpdateActiveQuestsFromServer(Msg.activeQuests);
                    break;
                default:
                    LoggerUtil.LogError(LoggerTags.ACCOUNT, $"Error occurs in QuestStateChangedCommand: {Msg.error}");
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            Request request = new Request();
            return new SendProtoNetMessageVO(Net.Generated.Commands.QuestStateChanged, request);
        }
    }
}
