/*
 * Hands each challenge state to the entry widget at the same index among this widget's child
 * entries.
 */
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using System.Collections.Generic;
using UnityEngine;


namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
    public class ChallengesWidget : Widget
    {
        public void SetData(List<ChallengeState> challengeStates)
        {
            var entryWidgets = GetAllWidgetInstances<ChallengeEntryWidget>();
            // The loop runs over the states, so there must be at least as many entry widgets as
            // states; extra entries keep their old data.
            for (int i = 0; i < challengeStates.Count; i++)
            {
                var entryWidget = entryWidgets[i];
                entryWidget.SetData(challengeStates[i]);
            }
        }
    }
}
