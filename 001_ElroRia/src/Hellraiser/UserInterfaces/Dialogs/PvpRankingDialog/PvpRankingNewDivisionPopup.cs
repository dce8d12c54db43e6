/*
 * Shows the popup announcing a division change: a promoted or demoted header, the new division's
 * icon and name from the DivisionInformationSO asset, and its dominance-point range. All values
 * come from the VO in Initialize, and nothing updates afterwards.
 */
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    public class PvpRankingNewDivisionPopup : AViewController<PvpRankingNewDivisionPopupVO> {
        /// <summary>
        /// FormerlySerializedAs keeps the inspector references saved under the old underscore
        /// names.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_txtDivisionName")]
        private TextMeshProUGUI txtDivisionName;

        [SerializeField, FormerlySerializedAs("_txtDominanceValue")]
        private TextMeshProUGUI txtDominanceValue;

        [SerializeField, FormerlySerializedAs("_icnDivision")]
        private Image icnDivision;

        [SerializeField, FormerlySerializedAs("_divisionInformationSO")]
        private DivisionInformationSO divisionInformationSo;

        public override void Initialize ()
        {
            base.Initialize();
            var headerWidget = GetWidgetInstance<HeaderWidget>();
            var headerTitle = Properties.IsLeaguePromoted ? "pvpRanking_Division_promoted_title" : "pvpRanking_Division_demoted_title";
            headerWidget.Initialize(
                global::Core.Localization.Localize.Text(headerTitle)
            );

            icnDivision.sprite = divisionInformationSo.GetDivisionIcon(Properties.DivisionID);
            txtDivisionName.text = divisionInformationSo.GetDivisionName(Properties.DivisionID);

            // With a maximum, the range uses the localized X-to-Y text, so 1000 and 1499 fill {X}
            // and {Y}. Without one, only the minimum is shown followed by +, such as 1500+. Both
            // numbers are formatted with zero decimals.
            var min = Properties.MinDominancePoints;

            if ( Properties.MaxDominancePoints.HasValue ) {
                var max = Properties.MaxDominancePoints.Value;

                txtDominanceValue.text = global::Core.Localization.Localize.Text("fighting_pit_reward_X_to_Y", new System.Collections.Hashtable() {
                    { "{X}", global::Core.Localization.Localize.Number(min, 0) },
                    { "{Y}", global::Core.Localization.Localize.Number(max, 0) }
                });
            } else {
                txtDominanceValue.text = global::Core.Localization.Localize.Number(min, 0) + "+";
            }


        }
    }
}
