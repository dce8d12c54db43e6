/*
 * Carries the quest shown by a quest dialog and an optional callback, which BaseQuestDialog
 * invokes, if it is not null, just before the view closes.
 */
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class BaseQuestPropertiesVO : IViewPropertiesVO
    {
        public ActiveQuestVO ActiveQuest { get; private set; }
        public Action OnCloseCallback { get; private set; }

        public BaseQuestPropertiesVO(ActiveQuestVO activeQuest, Action onCloseCallback)
        {
            ActiveQuest = activeQuest;
            OnCloseCallback = onCloseCallback;
        }
    }
}
