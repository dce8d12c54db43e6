/*
 * Properties type for QuestCompletePopup, identical to BaseQuestPropertiesVO apart from its type.
 */
using ElroRia.Hellraiser.Quests.Models;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class QuestCompletePopupVO : BaseQuestPropertiesVO
    {
        public QuestCompletePopupVO(ActiveQuestVO activeQuest, Action onCloseCallback)
            : base(activeQuest, onCloseCallback)
        {
        }
    }
}
