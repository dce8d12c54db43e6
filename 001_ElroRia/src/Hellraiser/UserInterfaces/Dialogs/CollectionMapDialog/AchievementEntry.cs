/*
 * Fills one achievement row with its order number, localized description, progress text and bar,
 * and either a reward preview or a collect button. Initialize stores the models and callback,
 * resets the collect button and then calls SetInfo. Clicking collect disables the button and
 * passes the achievement and the button's position to the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Localization.Helpers;
using Core.Localization;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    public class AchievementEntry : UIListEntry
    {
        [SerializeField]
        private TextMeshProUGUI txtAchievementOrder;

        [SerializeField]
        private TextMeshProUGUI txtAchievementDescription;

        [SerializeField]
        private TextMeshProUGUI txtProgressValue;

        [SerializeField]
        private Slider progressBarSlider;

        private TextMeshProUGUI txtBtnCollectTitle;
        private TextMeshProUGUI txtBtnCollectValue;
        private UIButton btnCollect;

        [SerializeField]
        private LootGachaViewComponent gachaViewComponent;

        private Action<ActiveQuestVO, Vector3> onCollectCallback;

        private ActiveQuestVO achievement;

        private LootGatchaBalancingModel lootGatchaBalancingModel;
        private ActorsBalancingModel actorBalancingModel;

        public void Initialize(ActiveQuestVO pEntry, LootGatchaBalancingModel pLootGatchaBalancingModel, ActorsBalancingModel pActorBalancingModel, Action<ActiveQuestVO, Vector3> pCollectCallback = null)
        {
            btnCollect = GetButtonByContainerName("CollectButton");
            btnCollect.interactable = true;

            lootGatchaBalancingModel = pLootGatchaBalancingModel;
            actorBalancingModel = pActorBalancingModel;

            onCollectCallback = pCollectCallback;

            // Removing before adding keeps a single click listener when a row is initialized
            // again.
            btnCollect.onClick.RemoveListener(OnCollectXP);
            btnCollect.onClick.AddListener(OnCollectXP);

            // The scale is reset on every Initialize, undoing any earlier change to it.
            btnCollect.transform.localScale = new Vector3(1, 1, 1);

            achievement = pEntry;
            SetInfo();
        }

        private void SetInfo()
        {
            // The order number is the last dot-separated part of the id, so an id ending in ".7"
            // shows 7. int.Parse throws if that part is not an integer.
            var idSplit = achievement.Id.Split('.');
            var order = int.Parse(idSplit[idSplit.Length - 1]);

            var amount = achievement.CurrentCount;
            var max = achievement.MaxCount;
            txtAchievementOrder.text = global::Core.Localization.Localize.Number(order, 0);

            txtProgressValue.text = LocalizeHelper.Ratio(amount, max);
            var achievementParser = new AchievementsParserHelper(achievement, actorBalancingModel);
            // Without client params, the description text keeps whatever it showed before.
            if (achievement.CurrentClientParams != null)
            {
                txtAchievementDescription.text = global::Core.Localization.Localize.Text(achievement.CurrentClientParams.locaKey, achievementParser.DescriptionParams);
            }

            // This avoids dividing by zero, and with max 0 the slider keeps its earlier value.
            // Example: 3 of 5 sets 0.6.
            if (max > 0)
            {
                progressBarSlider.value = (float)amount / max;
            }

            // Example: 5 of 5 makes the reward collectable, which hides the preview and shows the
            // button. A max of 0 also counts as collectable.
            var isAvailable = amount >= max;
            gachaViewComponent.gameObject.SetActive(!isAvailable);

            List<BalancingLootGachaContainer> allPossibleLootGachaContainers = lootGatchaBalancingModel.GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(achievement.LootGachaIds);
            // Only the first container is shown, so the list must have at least one entry or this
            // line throws.
            gachaViewComponent.Init(allPossibleLootGachaContainers[0]);
            btnCollect.gameObject.SetActive(isAvailable);
            btnCollect.text = global::Core.Localization.Localize.Text("quest_button_collectReward");

            btnCollect.text2 = gachaViewComponent.GetAmountString();
        }

        private void OnCollectXP()
        {
            // The button is disabled at once, so repeat clicks do nothing until Initialize enables
            // it again.
            btnCollect.interactable = false;

            if (onCollectCallback != null) onCollectCallback(achievement, btnCollect.transform.position);
        }

        private void OnDestroy()
        {
            onCollectCallback = null;

        }
    }
}
