/*
 * A reward entry in the PrimeDay dialog: it shows an amount, an optional star line and an icon
 * placed by callers under IconAnchor. On click it reports its reward and popover anchor position
 * to whoever subscribed to OnClickCallback.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
	public class PrimeDayRewardContainerWidget : UIListEntry
	{
		[SerializeField]
		private RectTransform popOverPoisition;
		[SerializeField]
		private Transform iconAnchor;
		[SerializeField]
		private TextMeshProUGUI amountTxtField;
		[Header("Star Range")]
		[SerializeField]
		private GameObject starRangeGo;
		[SerializeField]
		private TextMeshProUGUI starRangeTxtField;
		/// <summary>
		/// Reward reported on click. Callers set it after creating the entry.
		/// </summary>
		public BalancingPrimeDayReward MyLoot;
		public Action<BalancingPrimeDayReward, Vector3> OnClickCallback;

		public Transform IconAnchor => iconAnchor;

		/// <summary>
		/// Hides the star line until SetStarRange or SetStar shows it.
		/// </summary>
		protected override void Awake()
		{
			starRangeGo.SetActive(false);
		}

		public void SetActive(bool isActive)
		{
			gameObject.SetActive(isActive);
		}

		public void SetAmount(string amountText)
		{
			amountTxtField.text = amountText;
		}

		public void SetStarRange(KeyValuePair<int, int> starRange)
		{
			starRangeGo.SetActive(true);
			starRangeTxtField.text = LootGatchaBalancingModel.LocalizeRangeWithStars(starRange);
		}

		public void SetStar(int pStarRating)
		{
			starRangeGo.SetActive(true);
			starRangeTxtField.text = LootGatchaBalancingModel.LocalizeWithStars(pStarRating);
		}

		public void OnClick()
		{
			if (OnClickCallback != null)
			{
				// Sends the world position of popOverPoisition, so the popover opens at that
				// anchor rather than at the pointer.
				OnClickCallback(MyLoot, popOverPoisition.position);
			}
		}
	}
}
