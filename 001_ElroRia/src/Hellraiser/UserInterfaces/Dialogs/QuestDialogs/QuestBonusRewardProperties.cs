/*
 * Properties for QuestBonusRewardDialog, holding only the active quest whose ChainId selects the
 * reward texts. It has no close callback.
 */
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class QuestBonusRewardProperties : IViewPropertiesVO
    {
        public ActiveQuestVO ActiveQuest { get; private set; }

        public QuestBonusRewardProperties(ActiveQuestVO activeQuest)
        {
            ActiveQuest = activeQuest;
        }
    }
}
