/*
 * Shows a quest chain's bonus reward as a title and description and closes on the button. The
 * texts are built from ChainId alone.
 */
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class QuestBonusRewardDialog : AViewController<QuestBonusRewardProperties>
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI titleTextField;

        [SerializeField]
        private TMPro.TextMeshProUGUI descriptionTextField;

        [Header("Buttons")]
        [SerializeField]
        private Button closeButton;

        public override void Initialize()
        {
            // Assigns the built key string itself, for example chain "c1" shows
            // "questBonusReward_c1_name"; no Localize lookup is made here.
            titleTextField.text = "questBonusReward_" + Properties.ActiveQuest.ChainId + "_name";
            descriptionTextField.text = "questBonusReward_" + Properties.ActiveQuest.ChainId + "_description";

            closeButton.onClick.AddListener(Close);
        }

        protected override void OnDestroy()
        {
            // Mirrors the listener added in Initialize.
            closeButton.onClick.RemoveListener(Close);
            base.OnDestroy();
        }
    }
}
