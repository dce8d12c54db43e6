/*
 * Lists every current active quest by creating one QuestEntry from the prefab per quest under
 * contentAnchor. Each entry gets the injected models, UiManager and home signal it needs, so it
 * works without further setup. The header has an empty title and closes this view when used.
 */
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class MultipleQuestsPopup : AViewController
    {
        [Inject]
        public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        [Inject]
        public GoToHomeSignal GoToHomeSignal { get; set; }

        [SerializeField]
        private QuestEntry QuestEntryPrefab;

        [SerializeField]
        private GameObject contentAnchor;

        [SerializeField]
        private List<QuestEntry> questEntries;

        private HeaderWidget headerWidget;

        public override void Initialize()
        {
            headerWidget = GetWidgetInstance<HeaderWidget>();
            // An empty title with Close as the header's close handler.
            headerWidget.Initialize(string.Empty, Close);

            var questList = ActiveQuestManager.GetCurrentActiveQuests();
            // The entries are added on each Initialize, with no clearing of earlier ones.
            for (int i = 0; i < questList.Count; i++)
            {
                QuestEntry questEntry = Instantiate(QuestEntryPrefab);
                questEntry.Initialize(questList[i], LootGatchaBalancingModel, ActiveQuestManager, UiManager, GoToHomeSignal);
                // Passing false keeps the entry's local layout values relative to the anchor
                // instead of preserving its world position.
                questEntry.transform.SetParent(contentAnchor.transform, false);
            }
        }
    }
}
