/*
 * Connects special offers to the UI by creating an icon for each displayed offer. For offers never
 * opened on a non-default account it also opens their dialog automatically after one second. It
 * listens for closing views, and when the shop dialog closes it takes the next queued prime day
 * from the model and shows its dialog. Init subscribes to UIManager close events, and OnDestroy
 * must be called to remove that subscription.
 */
using System.Collections;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.RockyCore.AccountHandling.Models;
using strange.extensions.signal.impl;
using UnityEngine;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.SpecialOffers
{
    public class SpecialOffersManager
    {
        [Inject] public SpecialOffersModel SpecialOffersModel { get; set; }
        [Inject] public UIManager UiManager { get; set; }
        public Signal<ASpecialOffer> OnSpecialOfferAdded => SpecialOffersModel.OnSpecialOfferAdded;


        #region init

        [PostConstruct]
        public void Init()
        {
            UiManager.OnCloseView += OnDialogClosed;
        }

        public void OnDestroy()
        {
            UiManager.OnCloseView -= OnDialogClosed;
        }

        public void InitIcons(RectTransform anchor)
        {
            foreach (ASpecialOffer offer in SpecialOffersModel.Offers)
            {
                if (offer.IsDisplayed)
                {
                    InitIcon(offer, anchor);
                }
            }
        }

        public void InitIcon(ASpecialOffer offer, RectTransform anchor)
        {
            SpecialOfferIconVO vo = new SpecialOfferIconVO(offer);
            UiManager.ShowOfferIcon(offer.GetIconAssetDescriptionVo, vo, anchor);

            // Skipped for default accounts and for offers the player has already opened.
            if (offer.ShownAtLeastOnce == false && Things.Get<AccountDataModel>().AccountDataVo.IsDefaultAccount == false)
            {
                CoroutineHelper.StartCoroutine(OpenOfferDialogDelayed(offer), ECoroutineGroup.DEFAULT);
            }
        }

        private IEnumerator OpenOfferDialogDelayed(ASpecialOffer offer)
        {
            // OnClick sets ShownAtLeastOnce, which keeps later InitIcon calls for this offer from
            // scheduling the auto-open again.
            yield return new WaitForSeconds(1.0f);
            offer.OnClick( UiManager );
        }

        private void OnDialogClosed(AViewController view)
        {
            if (view.AssetDescription == UiElementNames.SHOP_DIALOG)
            {
                // This getter removes the entry from the model's queue, so the prime day is
                // consumed even when its dialog is already visible and nothing new is shown.
                var firstPrimedayWithProgress = SpecialOffersModel.GetAndConsumeFirstPrimedayWithProgress;
                if (firstPrimedayWithProgress != null)
                {
                    if (UiManager.IsVisible(UiElementNames.PRIME_DAY_DIALOG_10000) == false)
                        UiManager.Show(UiElementNames.PRIME_DAY_DIALOG_10000, new PrimeDayDialogVO(firstPrimedayWithProgress));
                }
            }
        }

        #endregion

    }
}
