/*
 * Shows a collector's achievements in a horizontal scroll view, binding each entry view to its
 * ActiveQuestVO and routing collect clicks back to the owner's callback. The owning popup replaces
 * the whole list on navigation, updates one entry's data when progress changes, and removes a
 * finished entry after a short delay.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using Assets.ThirdParty.Gui;
    using Common.Components;
    using Common.Components.TabbedContent;
    using BalancingData.Models;
    using System.Collections;
    using System.Collections.Generic;
    using Quests.Models;
    using Helpers.Utils;
    using UnityEngine;

    public class CharacterAchievementsWidget : TabbedContentWidget
    {
        [SerializeField]
        [Header("Widget Attributes")]
        private SimpleScrollViewHorizontal scrollViewHorizontal = null;

        private List<AchievementEntry> achievementWidgets;
        private LootGatchaBalancingModel lootGatchaBalancingModel;
        private System.Action<ActiveQuestVO, Vector3> onCollectCallback;
        private ActorsBalancingModel actorBalancingModel;

        public void Initialize(List<object> dataList, LootGatchaBalancingModel pLootGatchaBalancingModel, ActorsBalancingModel pActorBalancingModel, System.Action<ActiveQuestVO, Vector3> pOnCollect)
        {
            lootGatchaBalancingModel = pLootGatchaBalancingModel;
            actorBalancingModel = pActorBalancingModel;
            onCollectCallback = pOnCollect;
            // OnDataChanged is the binding callback given to the scroll view; the Vector2 and the
            // null argument are passed through unchanged.
            scrollViewHorizontal.Initialize(dataList, new Vector2(0.0f, 1.0f), null, OnDataChanged);
        }

        private void OnDataChanged(GameObject scrollentryview, object data)
        {
            AchievementEntry achievementEntry = scrollentryview.GetComponent<AchievementEntry>();
            // Data is cast with as, so an item that is not an ActiveQuestVO reaches the entry as
            // null.
            achievementEntry.Initialize(data as ActiveQuestVO, lootGatchaBalancingModel, actorBalancingModel, OnCollect);
        }

        private void OnCollect(ActiveQuestVO activeQuestVO, Vector3 position)
        {
            // The null check lets the widget work without a collect handler.
            if (onCollectCallback != null)
            {
                onCollectCallback(activeQuestVO, position);
            }
        }

        public void RemoveAchievement(string achievementId)
        {
            // Started in the COLLECTION_MAP coroutine group, so the removal happens half a second
            // later rather than at once.
            CoroutineHelper.StartCoroutine(DelayedRemove(achievementId), ECoroutineGroup.COLLECTION_MAP);
        }

        private IEnumerator DelayedRemove(string achievementId)
        {
            yield return new WaitForSeconds(0.5f);
            int i = 0;
            // After the wait, scans the visible DataList and removes only the first entry whose Id
            // matches and that is complete; if none matches, nothing changes.
            while (i < scrollViewHorizontal.DataList.Count)
            {
                ActiveQuestVO currentQuestVO = scrollViewHorizontal.DataList[i] as ActiveQuestVO;
                if (currentQuestVO.Id.Equals(achievementId) && currentQuestVO.IsComplete())
                {
                    scrollViewHorizontal.RemoveItem(currentQuestVO);
                    break;
                }
                i++;
            }
        }

        public void UpdateAchievements(List<object> achievements)
        {
            // Clears the scroll view and then re-adds the given items in order.
            scrollViewHorizontal.RemoveAll();
            for (int i = 0; i < achievements.Count; i++)
            {
                scrollViewHorizontal.AddItem(achievements[i]);
            }
        }

        public void UpdateAchievement(ActiveQuestVO activeQuestVO)
        {
            // IndexOf finds the entry by equality and the passed instance is stored at that slot
            // in AllDataList and, if present, in DataList; only in the second case are the visible
            // views forced to rebind.
            if(scrollViewHorizontal.AllDataList.Contains(activeQuestVO))
            {
                int index = scrollViewHorizontal.AllDataList.IndexOf(activeQuestVO);
                scrollViewHorizontal.AllDataList[index] = activeQuestVO;

                if (scrollViewHorizontal.DataList.Contains(activeQuestVO))
                {
                    index = scrollViewHorizontal.DataList.IndexOf(activeQuestVO);
                    scrollViewHorizontal.DataList[index] = activeQuestVO;
                    scrollViewHorizontal.ForceUpdateData();
                }
            }
        }
    }
}
