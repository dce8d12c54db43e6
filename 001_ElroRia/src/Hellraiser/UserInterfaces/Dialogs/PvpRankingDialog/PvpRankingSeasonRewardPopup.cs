using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
	/// <summary>
	/// Season-end popup of the PvP ranking. It shows the final rank, sub-division and ELO, the ELO carried over into the
	/// next season and the currency rewards, one per reward container; Next Season closes it.
	/// </summary>
	public class PvpRankingSeasonRewardPopup : AViewController<PvpRankingSeasonRewardPopupVO>
	{
		[SerializeField]
		private TextMeshProUGUI txtRanking;
		[SerializeField]
		private TextMeshProUGUI txtRankingELO;
		[SerializeField]
		private TextMeshProUGUI txtCarryOverELO;
		[SerializeField]
		private TextMeshProUGUI txtDivisionName;
		[SerializeField]
		private Image icnDivision;
		[SerializeField]
		private DivisionInformationSO divisionInformation;
		[SerializeField]
		private List<MutipleRewardItemContainerWidget> rewardViews;

		[Inject]
		public IconFactory IconFactory { get; set; }

		public override void Initialize()
		{
			GetButtonByContainerName("NextSeasonButton").onClick.AddListener(Close);

			txtRanking.text = Localize.Number(Properties.Rank);
			txtRankingELO.text = Localize.Number(Properties.RankingELO);
			txtCarryOverELO.text = Localize.Number(Properties.CarryOverELO);
			txtDivisionName.text = divisionInformation.GetDivisionName(Properties.SubDivisionID);
			icnDivision.sprite = divisionInformation.GetDivisionIcon(Properties.SubDivisionID);

			// Rewards beyond the containers are not shown; the containers left over are hidden.
			for (int i = 0; i < rewardViews.Count; i++)
			{
				rewardViews[i].SetActive(i < Properties.Rewards.consolidatedCurrencies.Count);
				if (i < Properties.Rewards.consolidatedCurrencies.Count)
				{
					rewardViews[i].SetAmount(Localize.Number(Properties.Rewards.consolidatedCurrencies[i].count));
					IconFactory.CreateCurrencyIcon(rewardViews[i].IconAnchor, Properties.Rewards.consolidatedCurrencies[i].currencyid);
				}
			}
		}
	}
}
