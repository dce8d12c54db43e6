/*
 * One row of the alliance leaderboard. It shows rank, points, name, tag, member count and crest
 * from an AllianceRankingEntry. Initialize must come before UpdateWithData, because it stores the
 * click callback and finds the crest widget used there. A click reports the alliance id and
 * displayed name. The expand button and highlight are set up by the owner.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog
{
    public class LeaderboardAllianceEntry : UIListEntry
    {
        [SerializeField]
        private TextMeshProUGUI txtRank;

        [SerializeField]
        private TextMeshProUGUI txtAllianceName;

        [SerializeField]
        private TextMeshProUGUI txtAllianceTag;

        [SerializeField]
        private TextMeshProUGUI txtTyrannyValue;

        [SerializeField]
        private TextMeshProUGUI txtMemberCountValue;

        [SerializeField]
        private Button expandButton;

        [SerializeField]
        private Image highlight;

        [SerializeField]
        private Color myHighlitColor;

        /// <summary>
        /// Called with the alliance id and the name shown in the row.
        /// </summary>
        private Action<UUID, string> onClickCallback;
        private AllianceCrestWidget crestWidget;

        /// <summary>
        /// Despite its name, this holds the alliance id from the ranking entry.
        /// </summary>
        public UUID AccountId { get; private set; }

        public void Initialize(Action<UUID, string> pOnClickCallback)
        {
            onClickCallback = pOnClickCallback;

            crestWidget = GetWidgetInstance<AllianceCrestWidget>();
        }

        public void UpdateWithData(AllianceRankingEntry allianceRankingEntry)
        {
            txtRank.text = Localize.Number(allianceRankingEntry.rank);
            // Points go into the tyranny text.
            txtTyrannyValue.text = Localize.Number(allianceRankingEntry.points);
            txtAllianceName.text = allianceRankingEntry.name;
            txtAllianceTag.text = "#" + allianceRankingEntry.tag;
            // For example, 12 members with a limit of 30 reads "12 / 30".
            txtMemberCountValue.text = $"{allianceRankingEntry.memberCount} / {allianceRankingEntry.memberLimit}";
            // The UUID is rebuilt from the two 64-bit halves sent in the ranking entry.
            AccountId = new UUID(allianceRankingEntry.allianceId.mostSigBits, allianceRankingEntry.allianceId.leastSigBits);

            // Crest colors are converted from their network form before the crest view object is
            // built.
            var allianceCrest = new AllianceCrestVO(allianceRankingEntry.crest.icon, allianceRankingEntry.crest.foregroundColor.ConvertColor(), allianceRankingEntry.crest.backgroundColor.ConvertColor());
            crestWidget.Initialize(allianceCrest);
        }

        public void OnClick()
        {
            if (onClickCallback != null)
            {
                // The name comes from the text label, so it is whatever UpdateWithData last wrote
                // there.
                onClickCallback(AccountId, txtAllianceName.text);
            }
        }

        public void SetExpandButtonActive(bool active)
        {
            expandButton.gameObject.SetActive(active);
        }

        public void SetExpandButtonCallback(UnityEngine.Events.UnityAction pCallback)
        {
            // AddListener adds to any earlier listeners, so each call adds one more callback.
            expandButton.onClick.AddListener(pCallback);
        }

        public void SetMyAllianceHighlight()
        {
            // Only turns the highlight on; this class has no call that turns it off again.
            highlight.gameObject.SetActive(true);
            highlight.color = myHighlitColor;
        }
    }
}
