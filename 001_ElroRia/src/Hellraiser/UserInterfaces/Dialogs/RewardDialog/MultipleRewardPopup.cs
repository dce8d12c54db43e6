/*
 * Presents a consolidated reward bundle in timed pages, then hands its characters one at a time to
 * the gacha result dialog. InitPopupView splits the VO's rewards into two queues: currencies,
 * energies and equipment in one, characters in the other. It then starts Animate, which takes up
 * to one item per reward view, renders them and runs slide-in, hold and slide-out for each page.
 * The coroutines and the confirm button share localTween and elapsedTime, so a press cuts the
 * current slide or hold short. Once both queues are empty, Close runs the caller's callback.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    using global::Core.Localization;
    using DG.Tweening;
    using ElroRia.Hellraiser.Account.Models;
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.BalancingData.Models;
    using ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Common.Factories;
    using ElroRia.Hellraiser.Gacha.Models;
    using ElroRia.Hellraiser.RewardSystem.VOs;
    using ElroRia.Hellraiser.UserInterfaces.Common;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using ElroRia.Hellraiser.Helpers.Extensions;

    /// <summary>
    /// Display multiple reward items
    /// </summary>
    public class MultipleRewardPopup : BaseConfirmationPopup<MultipleRewardPopupVO>
    {
        /// <summary>
        /// Seconds each page stays in place before sliding out, unless the confirm button ends the
        /// wait early.
        /// </summary>
        private const float TIME_TO_DISPLAY = 3;

        [SerializeField]
        [Header("Buttons")]
        private Button confirmButton;
        [SerializeField]
        private GameObject background;
        [SerializeField]
        private List<MutipleRewardItemContainerWidget> rewardViews;

        [Inject]
        public IconFactory IconFactory { get; set; }

        [Inject]
        public LootGatchaBalancingModel LootGatchaModel { get; set; }

        private GachaItemModel GachaItemModel;

        private float elapsedTime;
        /// <summary>
        /// Rest position of the background, captured at setup; the slide tweens and Reset all move
        /// relative to it.
        /// </summary>
        private Vector2 initialPosition;
        private Tweener localTween;
        private List<ConsolidatedReward> rewardsToBeDisplayed;
        private List<ConsolidatedCharacterReward> charactersToBeDisplayed;

        /// <summary>
        /// Initiate the popup gameobject
        /// </summary>
        public override void InitPopupView()
        {
            this.GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text(Properties.TitleLocaKey));
            this.confirmButton.onClick.AddListener(this.ShowNextPrize);
            this.GachaItemModel = Things.Get<GachaItemModel>();
            this.initialPosition = new Vector2(this.background.transform.localPosition.x, this.background.transform.localPosition.y);
            this.rewardsToBeDisplayed = new List<ConsolidatedReward>();
            this.charactersToBeDisplayed = new List<ConsolidatedCharacterReward>();

            // Both queues are created above and must exist before SeperateRewards fills them and
            // the coroutine starts consuming them.
            this.SeperateRewards();
            StartCoroutine(Animate());
        }

        /// <summary>
        /// Queue order sets display order: currencies first, then energies, then equipment.
        /// Characters go to their own queue and are shown only after every page.
        /// </summary>
        private void SeperateRewards()
        {
            this.charactersToBeDisplayed.AddRange(Properties.ConsolidatedRewards.consolidatedCharacters);

            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedCurrencies.Count; i++)
            {
                this.rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedCurrencies[i]);
            }
            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedEnergies.Count; i++)
            {
                this.rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedEnergies[i]);
            }
            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedEquipments.Count; i++)
            {
                this.rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedEquipments[i]);
            }
        }

        private IEnumerator Animate()
        {
            while (this.rewardsToBeDisplayed.Count > 0)
            {
                var nextRewards = new List<ConsolidatedReward>();
                // Pages are filled from the front of the queue up to the number of views; e.g. 7
                // rewards and 3 views give pages of 3, 3 and 1.
                while (this.rewardsToBeDisplayed.Count > 0 && nextRewards.Count < this.rewardViews.Count)
                {
                    nextRewards.Add(this.rewardsToBeDisplayed[0]);
                    this.rewardsToBeDisplayed.RemoveAt(0);
                }

                yield return RenderNextGroup(nextRewards);
            }

            // Reached at once when there are no non-character rewards; if there are no characters
            // either, the popup closes right away.
            this.ShowNextCharacter();
        }

        private void ShowNextCharacter()
        {
            if (this.charactersToBeDisplayed.Count > 0)
            {
                // Only the first actor of a consolidated character entry is shown; the entry's
                // count is passed to the result dialog.
                var characterToShow = this.charactersToBeDisplayed[0].actorList[0];
                var characterCount = this.charactersToBeDisplayed[0].count;
                this.charactersToBeDisplayed.RemoveAt(0);
                // Passing ShowNextCharacter as the dialog's callback chains the characters, each
                // one dequeued before its dialog is requested. The popup is deactivated while the
                // result dialog is shown.
                this.UiManager.Show(UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(characterToShow, false, Hellraiser.Rating.ESummonDialog.None, this.ShowNextCharacter, characterCount));
                base.gameObject.SetActive(false);
            }
            else
            {
                this.Close();
            }
        }

        private void RenderReward(ConsolidatedReward reward, MutipleRewardItemContainerWidget itemContainerWidget)
        {
            itemContainerWidget.SetAmount(global::Core.Localization.Localize.Number(reward.count));

            // Views are reused from page to page, so the previous page's icon is removed before
            // the new one is created.
            itemContainerWidget.IconAnchor.gameObject.transform.DestroyAllChildren();

            if (reward is ConsolidatedCurrencyReward)
            {
                var currencyReward = reward as ConsolidatedCurrencyReward;
                this.IconFactory.CreateCurrencyIcon(itemContainerWidget.IconAnchor, currencyReward.currencyid);

                // Only gacha currencies show stars: the star range is found through the first
                // gacha item for that currency and its loot gacha id. Any other currency hides the
                // stars and returns.
                bool isGachaCurrency = CashModel.IsGachaCurrency(currencyReward.currencyid);

                if (!isGachaCurrency)
                {
                    itemContainerWidget.SetStars(0);
                    return;
                }

                var gachaItem = this.GachaItemModel.GetFirstGachaItemByCurrencyID(currencyReward.currencyid);
                var starRange = this.LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(gachaItem.LootGachaID);

                itemContainerWidget.SetStarRange(starRange);
            }
            else if (reward is ConsolidatedEquipmentReward)
            {
                var equipmentReward = reward as ConsolidatedEquipmentReward;
                // Stars and icon both come from the first item of the equipment list.
                itemContainerWidget.SetStars(equipmentReward.equipmentList[0].Stars);
                IconFactory.CreateEquipmentIconAsync(itemContainerWidget.IconAnchor, equipmentReward.equipmentList[0].CollectorsId);
            }
            else if (reward is ConsolidatedEnergyReward)
            {
                IconFactory.CreateEnergyIcon(itemContainerWidget.IconAnchor);
                itemContainerWidget.SetStars(0);
            }
        }

        private IEnumerator RenderNextGroup(List<ConsolidatedReward> rewards)
        {
            for (int i = 0; i < this.rewardViews.Count; i++)
            {
                MutipleRewardItemContainerWidget rewardView = this.rewardViews[i];

                // Every view is reset, including the ones hidden below, so no stars or text from
                // an earlier page carry over.
                rewardView.Reset();

                if (i < rewards.Count)
                {
                    rewardView.SetActive(true);
                    this.RenderReward(rewards[i], rewardView);
                }
                else
                {
                    rewardView.SetActive(false);
                }
            }

            yield return DisplaySequence();
        }

        private void Reset()
        {
            // Clearing the header here means the title set in InitPopupView is visible only during
            // the first page.
            this.GetWidgetInstance<HeaderWidget>().UpdateTitle(string.Empty);

            // DOTween's Kill does not run OnComplete by default, so the field is cleared by hand.
            if (this.localTween != null)
            {
                this.localTween.Kill();
                this.localTween = null;
            }

            // Parks the background 1400 units below its rest height, which is where AnimateIn
            // starts the next page's slide.
            this.background.transform.localPosition = new Vector3(this.initialPosition.x, -1400, 0);
        }

        private IEnumerator DisplaySequence()
        {
            yield return this.AnimateIn();
            yield return this.Wait();
            yield return this.AnimateOut();

            this.Reset();
        }

        /// <summary>
        /// Adds up frame time until TIME_TO_DISPLAY is reached, then resets the counter for the
        /// next page. When ShowNextPrize sets the counter to the limit, the loop ends at its next
        /// check.
        /// </summary>
        private IEnumerator Wait()
        {
            while (this.elapsedTime < TIME_TO_DISPLAY)
            {
                this.elapsedTime += Time.deltaTime;
                yield return new WaitForEndOfFrame();
            }

            this.elapsedTime = 0;
        }

        private IEnumerator AnimateIn()
        {
            // The loop below polls localTween, which OnTweenComplete or ShowNextPrize set to null,
            // so the coroutine resumes only after the one-second slide finishes or is cut.
            this.localTween = this.background.transform
                .DOLocalMoveY(this.initialPosition.y, 1f)
                .SetEase(Ease.OutExpo)
                .OnComplete(this.OnTweenComplete);

            while (this.localTween != null)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        private IEnumerator AnimateOut()
        {
            // Slides the background to 1400 units above its rest height.
            this.localTween = this.background.transform
                .DOLocalMoveY(this.initialPosition.y + 1400, 1f)
                .SetEase(Ease.OutExpo)
                .OnComplete(this.OnTweenComplete);

            while (this.localTween != null)
            {
                yield return new WaitForEndOfFrame();
            }
        }

        private void OnTweenComplete()
        {
            this.localTween = null;
        }

        private void ShowNextPrize()
        {
            // A press during the hold ends it at the next Wait check. A press mid-slide kills the
            // tween, and clearing the field releases the waiting loop; e.g. pressed during
            // slide-in, the hold is skipped because elapsedTime is already at the limit, and the
            // page slides out.
            this.elapsedTime = TIME_TO_DISPLAY;

            if (this.localTween != null)
            {
                this.localTween.Kill();
                this.localTween = null;
            }
        }

        public override void Close()
        {
            // Stops the page coroutines so no further page starts after closing, and removes the
            // listener so a reinitialized instance does not gain a second subscription.
            this.StopAllCoroutines();
            this.confirmButton.onClick.RemoveListener(this.ShowNextPrize);

            // The caller's callback runs before base.Close.
            if (this.Properties.OnCloseCallback != null)
            {
                this.Properties.OnCloseCallback();
            }

            base.Close();
        }
    }
}
