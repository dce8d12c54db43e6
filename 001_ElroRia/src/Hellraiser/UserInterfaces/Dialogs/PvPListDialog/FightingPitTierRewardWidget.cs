/*
 * Shows the possible rewards for one fighting-pit stage tier in a fixed set of reward slots joined
 * by "or" separators. Initialize hides every slot and separator and sets the tier labels. Each
 * ShowEntry call then fills the next free slot in order and turns on the separator in front of it.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    using ElroRia.Hellraiser.Net.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog.Components;
    using ElroRia.RockyCore.UserInterfaces.Views;
    using System.Collections.Generic;
    using UnityEngine;
    using strange.extensions.mediation.impl;
    using System;
    using TMPro;
   
    public class FightingPitTierRewardWidget : View
    {
        [SerializeField]
        private TextMeshProUGUI stageLabelTxt;
        [SerializeField]
        private TextMeshProUGUI stageTxt;

        [SerializeField]
        private List<PvPRewardView> RewardViews;

        [SerializeField]
        private List<GameObject> OrFields;

        private int stageTierID;
        /// <summary>
        /// Number of reward slots filled since the last reset; it is also the index of the next
        /// free slot.
        /// </summary>
        private int currentCount;

        public void Initialize(int stageTier)
        {
            ResetAllRewards();
            stageLabelTxt.text = global::Core.Localization.Localize.Text("fighting_pit_dialog_possible_reward_stage");
            // The tier label key is built from the number, so tier 2 looks up
            // "fighting_pit_tier_2_label".
            stageTxt.text = global::Core.Localization.Localize.Text("fighting_pit_tier_" + stageTier + "_label");
        }

        private void ResetAllRewards()
        {
            for (int i=0;i< RewardViews.Count; i++)
            {
                RewardViews[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < OrFields.Count; i++)
            {
                OrFields[i].SetActive(false);
            }
            // Resetting the counter makes the next ShowEntry start again at the first slot.
            currentCount = 0;
        }

        public void ShowEntry(string localizedText, string localizedLabel)
        {
            PvPRewardView rewardView = ShowNext();
            // Once every slot is filled, ShowNext returns null and extra entries are dropped
            // without any error.
            if(rewardView!= null)
            {
                rewardView.ValueTextField.text = localizedText;
                rewardView.LabelTextField.text = localizedLabel;
            }
        }

        private PvPRewardView ShowNext()
        {
            if(currentCount< RewardViews.Count)
            {
                AddOrIfNeeded();
                RewardViews[currentCount].gameObject.SetActive(true);
                currentCount++;
                return RewardViews[currentCount-1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Turns on the separator in front of the slot about to be shown. Example: three entries
        /// show slots 0, 1 and 2 and separators 0 and 1, because the first entry gets no separator.
        /// OrFields needs at least RewardViews.Count - 1 items.
        /// </summary>
        private void AddOrIfNeeded()
        {
            if(currentCount>0 && currentCount<RewardViews.Count)
            {
                OrFields[currentCount-1].SetActive(true);
            }
        }

        protected override void OnDestroy()
        {

        }
    }
}
