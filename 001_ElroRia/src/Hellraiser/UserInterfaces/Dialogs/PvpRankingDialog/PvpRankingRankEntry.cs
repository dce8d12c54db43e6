/*
 * Rows are wired in two steps. Initialize sets the click callback, and UpdateData fills the texts
 * and icons and keeps the row, so a later click reports the uuid of the player shown at that
 * moment. UpdateData can be called again to reuse the row for another player.
 */
using System;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    /// <summary>
    /// One row of a ranking list: rank, player, alliance, level, ranking points, division and the
    /// rank change. Clicking the row reports the player's UUID.
    /// </summary>
    public class PvpRankingRankEntry : MonoBehaviour {
        [SerializeField] private TextMeshProUGUI txtRank;
        [SerializeField] private TextMeshProUGUI txtName;
        [SerializeField] private TextMeshProUGUI txtAllianceName;
        [SerializeField] private TextMeshProUGUI txtPlayerLevel;
        [SerializeField] private TextMeshProUGUI txtRankingValue;
        [SerializeField] private Image icnDivision;
        [SerializeField] private UpDownRankWidget upDownRankWidget;
        [SerializeField] private GameObject highlight;
        [SerializeField] private DivisionInformationSO divisionInformation;

        /// <summary>
        /// Stays null until Initialize is called; while it is null, OnClick does nothing.
        /// </summary>
        Action<global::ElroRia.Hellraiser.Net.Generated.UUID> onClick;
        PvPRankListRow data;
        bool isHighlighted;

        /// <summary>
        /// Marks the player's own row.
        /// </summary>
        public bool IsHighlighted {
            get { return isHighlighted; }
            set {
                // The flag and the highlight object change together, so set the highlight only
                // through this property.
                isHighlighted = value;
                highlight.SetActive(value);
            }
        }

        public void Initialize (Action<global::ElroRia.Hellraiser.Net.Generated.UUID> pOnClick)
        {
            onClick = pOnClick;
        }

        public void UpdateData (PvPRankListRow pData)
        {
            data = pData;
            txtRank.text = global::Core.Localization.Localize.Number(pData.rank, 0);
            txtName.text = pData.name;
            txtAllianceName.text = pData.allianceName;
            txtPlayerLevel.text = global::Core.Localization.Localize.Number(pData.playerLevel, 0);
            txtRankingValue.text = global::Core.Localization.Localize.Number(pData.rankingELO, 0);
            // The division icon comes from the DivisionInformationSO asset, looked up by
            // sub-division id.
            icnDivision.sprite = divisionInformation.GetDivisionIcon(pData.subDivisionID);
            upDownRankWidget.SetAmount(pData.rankChange);
        }

        public void OnClick ()
        {
            if ( onClick != null ) {
                // Reports the row given to the most recent UpdateData call.
                onClick(data.uuid);
            }
        }
    }
}
