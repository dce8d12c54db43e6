/*
 * Initialize stores the models and the signal and ties RequestDivisionInfo to the tab's
 * OnGetFocus. Each request attaches a success listener and a failure listener, then dispatches the
 * signal. Whichever result arrives detaches both, and a success rebuilds the entries from
 * DivisionBalancingModel. Entries live in a list kept for the widget's lifetime, and OnDestroy
 * undoes the focus hook and any listeners still attached.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.PvpRanking.Commands;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    /// <summary>
    /// Rewards tab: one entry per subdivision with its dominance range and chest rewards, the
    /// player's own subdivision marked. The ranges depend on the server's current division values,
    /// so they are asked for each time the tab gets focus.
    /// </summary>
    public class PvpRankingRewardsTabbedWidget : TabbedContentWidget {
        [SerializeField] private PvpRankingRewardEntry rewardEntryPrefab;
        [SerializeField] private RectTransform entriesContainer;

        DivisionBalancingModel divisionBalancingModel;
        LootGatchaBalancingModel lootGatchaBalancingModel;
        PvpRankingUpdateDivisionValuesPreServerSignal pvpRankingUpdateDivisionValuesPreServerSignal;
        PvPCallbacks pvpCallbacks;
        PvpRankingModel pvpRankingModel;
        /// <summary>
        /// Index i holds the entry for subdivision i; the list only grows.
        /// </summary>
        List<PvpRankingRewardEntry> entries = new List<PvpRankingRewardEntry>();

        public void Initialize (DivisionBalancingModel pDivisionBalancingModel, LootGatchaBalancingModel pLootGatchaBalancingModel,
                                ActorsBalancingModel pActorsBalancingModel, EquipmentBalancingModel pEquipmentBalancingModel,
                                PvpRankingUpdateDivisionValuesPreServerSignal pPvpRankingUpdateDivisionValuesPreServerSignal,
                                PvPCallbacks pPvpCallbacks, PvpRankingModel pPvpRankingModel)
        {
            divisionBalancingModel = pDivisionBalancingModel;
            lootGatchaBalancingModel = pLootGatchaBalancingModel;
            pvpRankingUpdateDivisionValuesPreServerSignal = pPvpRankingUpdateDivisionValuesPreServerSignal;
            pvpCallbacks = pPvpCallbacks;
            pvpRankingModel = pPvpRankingModel;
            // Each call adds the handler again, so calling Initialize twice would send two
            // requests per focus.
            OnGetFocus += RequestDivisionInfo;
        }

        /// <summary>
        /// Listeners are one-shot: both result handlers remove the pair.
        /// </summary>
        public void RequestDivisionInfo ()
        {
            // Listeners are attached before Dispatch, so a result raised during Dispatch is still
            // received.
            pvpCallbacks.PvpRankDivisionValuesUpdateSuccess.AddListener(OnDivisionValuesUpdated);
            pvpCallbacks.PvpRankDivisionValuesUpdateFail.AddListener(OnDivisionValuesFailed);
            pvpRankingUpdateDivisionValuesPreServerSignal.Dispatch();
        }

        private void OnDivisionValuesUpdated ()
        {
            // Detached first, so a later update result does not redraw the tab unless the tab
            // asked for it again.
            RemoveListeners();
            ShowRewards();
        }

        /// <summary>
        /// The entries keep the values they had; only the error is logged.
        /// </summary>
        private void OnDivisionValuesFailed (ErrorCodes error)
        {
            RemoveListeners();
            LoggerUtil.LogError(LoggerTags.UI, "Updating the pvp division values failed: " + error);
        }

        private void RemoveListeners ()
        {
            pvpCallbacks.PvpRankDivisionValuesUpdateSuccess.RemoveListener(OnDivisionValuesUpdated);
            pvpCallbacks.PvpRankDivisionValuesUpdateFail.RemoveListener(OnDivisionValuesFailed);
        }

        /// <summary>
        /// Entries are made once per subdivision and reused on later refreshes.
        /// </summary>
        private void ShowRewards ()
        {
            List<SubDivisionVO> subDivisions = divisionBalancingModel.SubDivisions;
            for ( int i = 0; i < subDivisions.Count; i++ ) {
                // An entry is missing exactly when i reaches the list's size. For example, with 3
                // entries and 5 subdivisions, entries for i = 3 and i = 4 are made and kept.
                if ( i == entries.Count ) {
                    PvpRankingRewardEntry newEntry = Instantiate<PvpRankingRewardEntry>(rewardEntryPrefab);
                    // Passing false for worldPositionStays keeps the prefab's local position,
                    // rotation and scale under the container.
                    newEntry.transform.SetParent(entriesContainer, false);
                    entries.Add(newEntry);
                }

                SubDivisionVO subDivision = subDivisions[i];
                // The marker is set on the subdivision whose ID equals the model's SubRankId and
                // cleared on every other one.
                entries[i].SetData(subDivision, divisionBalancingModel.GetMaxEloForDivisionId(subDivision.ID), lootGatchaBalancingModel,
                                   subDivision.ID == pvpRankingModel.SubRankId);
            }
        }

        private void OnDestroy ()
        {
            OnGetFocus -= RequestDivisionInfo;
            // pvpCallbacks is null only if Initialize never ran. Otherwise the listeners are
            // removed in case a request is still waiting for its reply when the tab is destroyed.
            if ( pvpCallbacks != null ) {
                RemoveListeners();
            }
        }
    }
}
