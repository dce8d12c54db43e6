/*
 * Shows the level-up dialog. The label starts at the level passed in the view properties. Once the
 * intro animation clip has played, it counts up to the account's current level with a scale punch
 * per step, while the reward containers are filled at the same time. Initialize flattens the
 * consolidated rewards into one queue and starts three coroutines: count-up, reward display and
 * click unblock. The collect button stays disabled until blockClickDuration has passed. Collecting
 * closes the dialog, and Close stops any running coroutine and the last level tween before the
 * base close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Helpers.Extensions;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PlayerLevelUpPopup
{
    public class PlayerLevelUpPopup : AViewController<PlayerLevelUpPopupVO>
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public IconFactory IconFactory { get; set; }

        [Inject]
        public LootGatchaBalancingModel LootGatchaModel { get; set; }

        [SerializeField]
        private TextMeshProUGUI levelTextField;

        [SerializeField]
        private Button collectButton;

        [SerializeField]
        private Animation initialAnim;

        /// <summary>
        /// Seconds the collect button stays non-interactable after Initialize; a tap during that
        /// time does nothing.
        /// </summary>
        [SerializeField]
        private float blockClickDuration = 1f;

        /// <summary>
        /// ShowRewards fills these containers in list order, so their count caps how many rewards
        /// are shown.
        /// </summary>
        [SerializeField]
        private List<MutipleRewardItemContainerWidget> rewardViews;

        /// <summary>
        /// Built by SeperateRewards and consumed from the front by ShowRewards.
        /// </summary>
        private List<ConsolidatedReward> rewardsToBeDisplayed;
        private GachaItemModel gachaItemModel;
        
        /// <summary>
        /// Holds only the tween of the most recent level step, which is the one Close kills.
        /// </summary>
        private Tweener levelUpTweener;

        public override void Initialize()
        {
            levelTextField.text = Properties.InitialPlayerLevel.ToString();
            gachaItemModel = Things.Get<GachaItemModel>();
            rewardsToBeDisplayed = new List<ConsolidatedReward>();

            SeperateRewards();
            StartCoroutine(AnimateLevelUpNumbers());
            StartCoroutine(ShowRewards());
            collectButton.onClick.AddListener(OnCollectClick);
            // ActiveClicks sets this back to true after blockClickDuration.
            collectButton.interactable = false;
            StartCoroutine(ActiveClicks());
        }

        public override void Close()
        {
            collectButton.onClick.RemoveListener(OnCollectClick);
            // Stops the count-up, reward and unblock coroutines if the popup closes before they
            // finish.
            StopAllCoroutines();
            
            if (levelUpTweener != null)
            {
                levelUpTweener.Kill();
            }
            
            base.Close();
        }
        
        private IEnumerator ActiveClicks()
        {
            yield return new WaitForSeconds(blockClickDuration);
            collectButton.interactable = true;
        }

        private IEnumerator AnimateLevelUpNumbers()
        {
            yield return new WaitForSeconds(initialAnim.clip.length);
            
            // Example: with initial level 5 and account level 7, the label shows 5, then 6 with a
            // punch after the clip, then 7 with a punch 0.4 s later, and the routine ends 0.4 s
            // after that. If the account level is not above the initial one, the label keeps the
            // initial value.
            long initialLevel = Properties.InitialPlayerLevel;

            long endLevel = AccountDataModel.PlayerLevel;
            const float duration = 0.4f;
            while (initialLevel < endLevel)
            {
                initialLevel++;
                levelTextField.text = initialLevel.ToString();
                // Each punch lasts as long as the wait below, so one step's punch runs its full
                // length before the next begins.
                levelUpTweener = levelTextField.transform.DOPunchScale(new Vector3(1.2f, 1.2f, 1.2f), duration, 10);
                yield return new WaitForSeconds(duration);
            }
        }

        /// <summary>
        /// Concatenates the four reward lists in the fixed order currencies, energies, equipments,
        /// characters; this order decides which container each reward lands in.
        /// </summary>
        private void SeperateRewards()
        {
            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedCurrencies.Count; i++)
            {
                rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedCurrencies[i]);
            }

            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedEnergies.Count; i++)
            {
                rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedEnergies[i]);
            }

            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedEquipments.Count; i++)
            {
                rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedEquipments[i]);
            }

            for (int i = 0; i < Properties.ConsolidatedRewards.consolidatedCharacters.Count; i++)
            {
                rewardsToBeDisplayed.Add(Properties.ConsolidatedRewards.consolidatedCharacters[i]);
            }
        }
        
        private IEnumerator ShowRewards()
        {
            // Waits for the same intro clip as the count-up, then fills every available container
            // in one frame, because the loop never yields.
            yield return new WaitForSeconds(initialAnim.clip.length);
            var containerIndex = 0;

            // Example: with five containers, three currencies, one energy and two equipments,
            // containers 0 to 2 get the currencies, 3 gets the energy and 4 gets the first
            // equipment; the second equipment stays in the list and is not shown.
            while (rewardsToBeDisplayed.Count > 0)
            {
                if (containerIndex < rewardViews.Count)
                {
                    RenderReward(rewardsToBeDisplayed[0], rewardViews[containerIndex]);
                    rewardsToBeDisplayed.RemoveAt(0);
                    containerIndex++;
                }
                else
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Activates the container, writes the localized count and removes icons left under the
        /// anchor by earlier use, then picks icon and stars by the reward's runtime type.
        /// </summary>
        private void RenderReward(ConsolidatedReward reward, MutipleRewardItemContainerWidget itemContainerWidget)
        {
            itemContainerWidget.SetActive(true);
            itemContainerWidget.SetAmount(string.Empty + global::Core.Localization.Localize.Number(reward.count));
            itemContainerWidget.IconAnchor.gameObject.transform.DestroyAllChildren();

            if (reward is ConsolidatedCurrencyReward consolidatedCurrencyReward)
            {
                IconFactory.CreateCurrencyIcon(itemContainerWidget.IconAnchor, consolidatedCurrencyReward.currencyid);
                // Non-gacha currencies get zero stars; a gacha currency shows the actor star range
                // of the loot gacha linked to the first gacha item using that currency id.
                if (!CashModel.IsGachaCurrency(consolidatedCurrencyReward.currencyid))
                {
                    itemContainerWidget.SetStars(0);
                }
                else
                {
                    var lootGachaId = gachaItemModel.GetFirstGachaItemByCurrencyID(consolidatedCurrencyReward.currencyid).LootGachaID;
                    var starRange = LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(lootGachaId);
                    itemContainerWidget.SetStarRange(starRange);
                }
            }
            else if (reward is ConsolidatedEquipmentReward transformedConsolidatedReward)
            {
                // Only the first equipment entry supplies the stars and the icon.
                itemContainerWidget.SetStars(transformedConsolidatedReward.equipmentList[0].Stars);
                IconFactory.CreateEquipmentIconAsync(itemContainerWidget.IconAnchor, transformedConsolidatedReward.equipmentList[0].CollectorsId);
            }
            else if (reward is ConsolidatedEnergyReward)
            {
                IconFactory.CreateEnergyIcon(itemContainerWidget.IconAnchor);
                itemContainerWidget.SetStars(0);
            }
            else if (reward is ConsolidatedCharacterReward consolidatedCharacterReward)
            {
                // The icon comes from the first actor in the list.
                IconFactory.CreateCharacterIcon(consolidatedCharacterReward.actorList[0], itemContainerWidget.IconAnchor.rectTransform());
            }
        }

        /// <summary>
        /// Collect only closes the popup; Close does all the cleanup.
        /// </summary>
        private void OnCollectClick()
        {
            Close();
        }
    }
}
