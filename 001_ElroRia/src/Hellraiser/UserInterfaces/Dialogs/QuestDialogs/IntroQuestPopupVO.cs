/*
 * Properties type for IntroQuestPopup. It adds nothing to BaseQuestPropertiesVO and only gives the
 * popup its own type argument.
 */
using ElroRia.Hellraiser.Quests.Models;
using System;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{    
    public class IntroQuestPopupVO : BaseQuestPropertiesVO
    {
        public IntroQuestPopupVO(ActiveQuestVO activeQuest, Action onCloseCallback)
            : base(activeQuest, onCloseCallback)
        {
        }
    }
}
