/*
 * Shows a PrimeTime offer: Initialize fills the bonus and description texts from BonusPremium,
 * starts the countdown and subscribes to the offer's tick and end events, which OnDestroy removes
 * again. The dialog closes when the offer ends, and its button opens the shop dialog.
 */
using System.Collections;
using ElroRia.Hellraiser.Localization.Components;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
	public class PrimeTimeDialog : AViewController<PrimeTimeDialogVO>
	{
		[SerializeField]
		private TextMeshProUGUI titleTxtField;
		[SerializeField]
		private TextMeshProUGUI headlineTxtField;
		[SerializeField]
		private TextMeshProUGUI bonusTxtField;
		[SerializeField]
		private TimeTickerTextComponent remainingTimeTicker;
		[SerializeField]
		private TextMeshProUGUI descriptionTxtField;
		[SerializeField]
		private Button GoToShopButton;
		[SerializeField]
		private TextMeshProUGUI GoToShopButtonTxtField;

		/// <summary>
		/// Both texts take BonusPremium directly as the placeholder value. The first tick is
		/// applied by hand, so the countdown shows before any tick event arrives.
		/// </summary>
		public override void Initialize()
		{
			PrimeTime offer = Properties.Offer;
			Hashtable hashtable = new Hashtable();
			hashtable.Add("{COLOR1}", "<color=#FFBF50FF>");
			hashtable.Add("{VALUE}", offer.BonusPremium);
			bonusTxtField.text = global::Core.Localization.Localize.Text("primeTime_dialog_bonus", hashtable);
			hashtable = new Hashtable();
			hashtable.Add("{AMOUNT}", offer.BonusPremium);
			descriptionTxtField.text = global::Core.Localization.Localize.Text("primeTime_dialog_description", hashtable);
			offer.OnTick += UpdateRemainingTime;
			offer.OnEnd += OnSpecialOfferEnd;
			UpdateRemainingTime(offer, (int)offer.RemainingTime);
		}

		private void OnSpecialOfferEnd(ASpecialOffer offer)
		{
			Close();
		}

		/// <summary>
		/// Removes the handlers Initialize added, so the offer stops calling into a destroyed
		/// dialog.
		/// </summary>
		protected override void OnDestroy()
		{
			PrimeTime offer = Properties.Offer;
			offer.OnTick -= UpdateRemainingTime;
			offer.OnEnd -= OnSpecialOfferEnd;
			base.OnDestroy();
		}

		private void UpdateRemainingTime(ASpecialOffer offer, int timeleft)
		{
			remainingTimeTicker.RemainingSeconds = timeleft;
		}

		public void OnOpenShopClicked()
		{
			// Opens the shop with a fixed click source value.
			UiManager.Show(UiElementNames.SHOP_DIALOG, new ShopDialogVO(1), null);
		}
	}
}
