using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    /// <summary>
    /// One subdivision on the rewards tab: its icon and name, the dominance points it spans, the
    /// hard currency it pays and the hero stars its chest can hold.
    /// </summary>
    public class PvpRankingRewardEntry : MonoBehaviour {
        [SerializeField] private TextMeshProUGUI txtDivisionName;
        [SerializeField] private Image icnDivision;
        [SerializeField] private TextMeshProUGUI txtDominanceValue;
        [SerializeField] private TextMeshProUGUI txtHardCurrency;
        [SerializeField] private TextMeshProUGUI txtChestStars;
        [SerializeField] private GameObject myDivisionMarker;
        [SerializeField] private DivisionInformationSO divisionInformation;

        /// <summary>
        /// No pMaxElo means the subdivision has no upper bound. A master subdivision pays a
        /// range per rank group, shown here from the first range's low end to the last's high end.
        /// </summary>
        public void SetData (SubDivisionVO pSubDivision, int? pMaxElo, LootGatchaBalancingModel pLootGatchaBalancingModel, bool pIsMyDivision)
        {
            icnDivision.sprite = divisionInformation.GetDivisionIcon(pSubDivision.ID);
            txtDivisionName.text = divisionInformation.GetDivisionName(pSubDivision.ID);

            if ( pMaxElo.HasValue ) {
                txtDominanceValue.text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(new KeyValuePair<int, int>(pSubDivision.MinELO, pMaxElo.Value));
            } else {
                txtDominanceValue.text = global::Core.Localization.Localize.Number(pSubDivision.MinELO, 0) + "+";
            }

            KeyValuePair<int, int>[] hardCurrency = pSubDivision.HardCurrencyValues;
            txtHardCurrency.text = LootGatchaBalancingModel.LocalizeRangeWithoutStars(
                new KeyValuePair<int, int>(hardCurrency[0].Key, hardCurrency[hardCurrency.Length - 1].Value));

            txtChestStars.text = LootGatchaBalancingModel.LocalizeRangeWithStars(
                pLootGatchaBalancingModel.FindGachaTicketActorStarRangeByLootGachaID(pSubDivision.GachaID));

            myDivisionMarker.SetActive(pIsMyDivision);
        }
    }
}
