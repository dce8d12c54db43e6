/*
 * Shows one leaderboard row. UpdateWithData fills the rank, score and name texts and keeps the
 * account ID. OnClick passes that ID and the shown name to the callback given in Initialize. The
 * expand-button and highlight methods let the player-entry list turn one row into the player's own
 * expandable row.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.LeaderBoardCommon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardInfamyEntry : Widget
    {
        #region Fields

        [SerializeField]
        private TextMeshProUGUI txtRank;
        [SerializeField]
        private TextMeshProUGUI txtPlayerName;
        [SerializeField]
        private TextMeshProUGUI txtInfamyValue;
        [SerializeField]
        private Button expandButton;
        [SerializeField]
        private Image highlight;
        [SerializeField]
        private Color myHighlitColor;

        private System.Action<UUID, string> onClickCallback;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Stays unset until UpdateWithData runs; OnClick sends whatever value it holds.
        /// </summary>
        public UUID AccountId { get; private set; }

        #endregion Properties

        #region Methods

        public void Initialize(System.Action<UUID, string> pOnClickCallback)
        {
            onClickCallback = pOnClickCallback;
        }

        public void UpdateWithData(LeaderBoardEntry entry)
        {
            // Rank and score are formatted as localized numbers with zero decimal places.
            txtRank.text = global::Core.Localization.Localize.Number(entry.rank, 0);
            txtInfamyValue.text = global::Core.Localization.Localize.Number(entry.scoreValue, 0);
            txtPlayerName.text = entry.name;
            // The account ID is rebuilt from its most- and least-significant halves.
            AccountId = new UUID(entry.accountId.mostSigBits, entry.accountId.leastSigBits);
        }

        /// <summary>
        /// Does nothing when Initialize was never called or was given null.
        /// </summary>
        public void OnClick()
        {
            if (onClickCallback != null)
            {
                onClickCallback(AccountId, txtPlayerName.text);
            }
        }

        public void SetExpandButtonActive(bool active)
        {
            expandButton.gameObject.SetActive(active);
        }

        public void SetExpandButtonCallback(UnityEngine.Events.UnityAction pCallback)
        {
            // AddListener appends, so calling this again adds a second listener rather than
            // replacing the first.
            expandButton.onClick.AddListener(pCallback);
        }

        public void SetHighlighed(int highlighted)
        {
            // Stripes rows by index: even indices show the highlight and odd ones hide it. For
            // example 0 and 2 show it, 1 and 3 do not, and −1 % 2 is −1, so −1 hides it.
            highlight.gameObject.SetActive(highlighted % 2 == 0);
        }

        public void SetMyAllianceHighlight()
        {
            highlight.gameObject.SetActive(true);
            // Unlike striping, this always shows the highlight and tints it with the own-row
            // color.
            highlight.color = myHighlitColor;
        }

        #endregion Methods
    }
}
