/*
 * Keeps four stat bar rows (health, attack, defense and initiative) in step with an actor's data.
 * SetInfo subscribes to the model's OnDataUpdated event, collects the child entry widgets and
 * schedules the first redraw for the next frame. Later data updates redraw at once. UpdateView
 * builds one value object per stat and finds the largest total among them. It gives every row the
 * same rounded-up maximum, so bar lengths can be compared across rows. OnDestroy removes the
 * subscription.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.UserInterface.Widgets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterStatsWithBarWidget : Widget
    {
            private List<CharacterStatsWithBarEntryWidget>      allStatsEntries;
            private ActorDataModel                              actorData;

            public void SetInfo(ActorDataModel pActorData)
            {
                // Unsubscribing from the previous model first means the widget listens to only one
                // actor at a time; pActorData must not be null because it is subscribed to
                // straight after.
                if (actorData != null)
                {
                    actorData.OnDataUpdated -= OnDataUpdated;
                }

                actorData = pActorData;
                actorData.OnDataUpdated += OnDataUpdated;
                allStatsEntries = GetAllWidgetInstances<CharacterStatsWithBarEntryWidget>();

                // The first UpdateView happens after a yield return null, one frame after SetInfo,
                // while later OnDataUpdated calls redraw in the same frame.
                CoroutineHelper.StartCoroutine(UpdateOnNextFrame());
            }

            private IEnumerator UpdateOnNextFrame()
            {
                yield return null;

                UpdateView();
            }

            private void OnDataUpdated()
            {
                UpdateView();
            }

        private void UpdateView()
        {
            // The array is sized from the child entries, and stats[0] to stats[3] are written, so
            // at least four entry widgets are needed. Row order is fixed as health, attack,
            // defense, initiative.
            CharacterStatsWithBarEntryVO[] stats = new CharacterStatsWithBarEntryVO[allStatsEntries.Count];

            int maxTotalValue = 0;

            // Health
            stats[0] = new CharacterStatsWithBarEntryVO()
            {
                title = "characterManagement_dialog_stats_hp",
                baseValue = actorData.GetBaseStatValue(EActorStatType.Health),
                upgradeValue = actorData.GetUpgradeStatValue(EActorStatType.Health),
                relicValue = actorData.GetRelicStatValue(EActorStatType.Health),
            };
            maxTotalValue = ComputeMaxTotalValue(stats[0], maxTotalValue);

            //Attack
            stats[1] = new CharacterStatsWithBarEntryVO()
            {
                title = (actorData.AttackType == EAttackType.Physical) ? "characterManagement_dialog_stats_physical_attack" : "characterManagement_dialog_stats_magic_attack",
                baseValue = actorData.GetBaseStatValue(EActorStatType.Attack),
                upgradeValue = actorData.GetUpgradeStatValue(EActorStatType.Attack),
                relicValue = actorData.GetRelicStatValue(EActorStatType.Attack),
            };
            maxTotalValue = ComputeMaxTotalValue(stats[1], maxTotalValue);

            //Defense
            stats[2] = new CharacterStatsWithBarEntryVO()
            {
                title = "characterManagement_dialog_stats_defense",
                baseValue = actorData.GetBaseStatValue(EActorStatType.Defense),
                upgradeValue = actorData.GetUpgradeStatValue(EActorStatType.Defense),
                relicValue = actorData.GetRelicStatValue(EActorStatType.Defense),
            };
            maxTotalValue = ComputeMaxTotalValue(stats[2], maxTotalValue);

            //Initiative
            stats[3] = new CharacterStatsWithBarEntryVO()
            {
                title = "characterManagement_dialog_stats_initiative",
                baseValue = actorData.GetBaseStatValue(EActorStatType.Initiative),
                upgradeValue = actorData.GetUpgradeStatValue(EActorStatType.Initiative),
                relicValue = actorData.GetRelicStatValue(EActorStatType.Initiative),
            };
            maxTotalValue = ComputeMaxTotalValue(stats[3], maxTotalValue);


            // The shared maximum is one step of 200 above the largest total, with at least one
            // step counted. A largest total of 650 gives step 3 and a maximum of 800, while any
            // total under 400, including 0, gives 400. The result is always greater than the
            // largest total, so no bar goes past full.
            int step = Mathf.Clamp((maxTotalValue / 200), 1, int.MaxValue);
            int maxValue = (step + 1) * 200;

            for (int i = 0; i < stats.Length; i++)
            {
                stats[i].maxValue = maxValue;
                allStatsEntries[i].SetInfo(stats[i]);
            }
        }

        /// <summary>
        /// Returns the larger of the running maximum and this stat's base plus upgrade plus relic
        /// total.
        /// </summary>
        private int ComputeMaxTotalValue(CharacterStatsWithBarEntryVO pVO, int pMaxValue)
        {
            int value = pVO.baseValue + pVO.upgradeValue + pVO.relicValue;
            if (value > pMaxValue)
            {
                return value;
            }

            return pMaxValue;
        }

        /// <summary>
        /// Removes the data subscription so the model no longer calls back into this destroyed
        /// widget.
        /// </summary>
        protected void OnDestroy()
        {
            if (actorData != null)
            {
                actorData.OnDataUpdated -= OnDataUpdated;
            }
        }
    }
}
