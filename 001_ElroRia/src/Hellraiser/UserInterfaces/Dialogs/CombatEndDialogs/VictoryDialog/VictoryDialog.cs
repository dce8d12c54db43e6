/*
 * Shows the end-of-combat victory screen for PvE and PvP fights. It fills in the title, battle
 * time, challenge results, hero progress lists and reward slots from a VictoryDialogVO. A chain of
 * coroutines reveals the background, stars and rewards on fixed delays, while Update counts reward
 * amounts up from zero. An optional app-rating widget can be shown; its callbacks hide it, open
 * the store or a feedback popup, record tracking and tween the background height.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.DefeatDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
using ElroRia.Hellraiser.UserInterfaces.Popups.RatingPopup;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.VOs;
using TMPro;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Popups.FeedbackBoxPopup;
using Animation = UnityEngine.Animation;
using ElroRia.Hellraiser.Helpers.Extensions;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.VictoryDialog
{
    /// <summary>
    /// Initialize sets up the texts, rating widget, challenges and hero lists, then calls
    /// OnShowVictory. That starts the timed reveal, which fills the reward slots through
    /// SetRewards.
    /// </summary>
    public class VictoryDialog : BaseCombatEndDialog<VictoryDialogVO>
    {
        #region INJECTS

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        
        [Inject]
        public LootGatchaBalancingModel LootGatchaModel { get; set; }
        
        [Inject]
        public IconFactory IconFactory { get; set; }

        #endregion

        #region INSPECTOR DATA

        /// <summary>
        /// Holds the pre-placed reward slots and star objects. SetRewards fills the RewardConfigs
        /// slots in order, and their count caps how many rewards can be shown.
        /// </summary>
        [SerializeField]
        private VictoryDialogConfig config;
        
        [SerializeField]
        private TextMeshProUGUI txtTime;

        [SerializeField]
        private TextMeshProUGUI txtChallenges;

        [SerializeField]
        private TextMeshProUGUI txtPlayerHeroListTitle;

        [SerializeField]
        private TextMeshProUGUI txtEnemyHeroListTitle;

        [SerializeField]
        private GameObject backgroundGameObject;
        
        /// <summary>
        /// SetRewards appends one GameObject per filled reward slot. PlayRewardsAnimation then
        /// activates each entry.
        /// </summary>
        [SerializeField]
        private List<GameObject> rewardsGOs;
        
        /// <summary>
        /// SetRewards appends one entry here in step with rewardsGOs. PlayRewardsAnimation uses
        /// this list's count to bound its loop over rewardsGOs.
        /// </summary>
        [SerializeField]
        private List<Animation> rewardsAnimation;

        [SerializeField]
        private RectTransform backgroundImageRectTransform;

        [SerializeField]
        private GameObject dividers;

        /// <summary>
        /// Target offsetMin.y of the background image when AnimateBackgroundSize expands it.
        /// </summary>
        [SerializeField]
        private float sizeWithAppRating;

        #endregion
        
        /// <summary>
        /// Set by OnShowVictory so the reveal coroutine starts at most once per Initialize.
        /// </summary>
        private bool                displayed;
        /// <summary>
        /// While true, Update advances countingTimer and rewrites the reward amount texts. It turns
        /// false once the count-up progress passes 1.
        /// </summary>
        private bool                updateRewards;
        /// <summary>
        /// Seconds since the reward count-up began. It is divided by countingMaxTime to get the
        /// interpolation factor.
        /// </summary>
        private float               countingTimer;
        private float               countingMaxTime = 1f;
        /// <summary>
        /// Holds the offsetMin.y from before the last background tween, for a later collapse to
        /// return to. It starts at 0 and is written only in AnimateBackgroundSize.
        /// </summary>
        private float               previousBackgroundHeight;
        private RatingManager       ratingManager;
        private AppRatingWidget     appRatingWidget;
        /// <summary>
        /// Set once the store has been opened from the rating widget, so that choosing "later"
        /// afterwards is not tracked as a "maybe later" answer.
        /// </summary>
        private bool                alreadyRated;
        /// <summary>
        /// Index of the next free slot in config.RewardConfigs and the number of slots filled.
        /// Update counts only this many slots up.
        /// </summary>
        private int                 itemsInitialized;

        /// <summary>
        /// Hides every reward slot and star up front, so that only the ones SetRewards fills and
        /// PlayStarsAnimation reveals become visible later.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            
            for (int i = 0; i < config.RewardConfigs.Length; i++)
            {
                config.RewardConfigs[i].GameObject.SetActive(false);
            }
            
            // WaitForSeconds uses scaled time. The reveal coroutines below would stall or run at
            // the wrong speed if timeScale were left at another value.
            Time.timeScale = 1f;
            
            for (int i = 0; i < config.StarsConfig.Length; i++)
            {
                config.StarsConfig[i].StarGO.SetActive(false);
            }
        }
        
        public override void Initialize()
        {
            base.Initialize();

            // The rating widget's parent is hidden by default. It is turned back on below only
            // when the rating manager allows a prompt.
            appRatingWidget = GetWidgetInstance<AppRatingWidget>();
            ((Transform) appRatingWidget.transform.parent).gameObject.SetActive(false);
            
            displayed = false;
            if (Properties.CombatMode == ECombatMode.PVP)
            {
                config.Title.text = global::Core.Localization.Localize.Text("pvp_dialog_victory_title");
            }
            else
            {
                config.Title.text = global::Core.Localization.Localize.Text("adventureMode_dialog_victory_title");
            }
            txtTime.text = global::Core.Localization.Localize.Duration(Properties.BattleDuration);
            // ratingManager must be fetched before IsToDisplayRating runs, because that method
            // calls into it.
            ratingManager = Things.Get<RatingManager>();
            
            // When this victory meets a rating trigger, the trigger is saved first, then the
            // prompt is shown only if CanPromptRating allows it. A trigger alone therefore does
            // not force the widget to appear.
            if (IsToDisplayRating())
            {
                if (Properties.CombatMode == ECombatMode.PVP)
                {
                    int tierID = CombatModel.PvPTierID;
                    ratingManager.SavePvPTrigger(tierID);
                }
                else
                {
                    // World and stage IDs are passed plus one, the same offset IsToDisplayRating
                    // uses. This keeps the saved trigger and the check consistent. For example,
                    // world 0 stage 4 is sent as 1 and 5.
                    ratingManager.SavePvETrigger(Properties.BeatenStage.Difficulty, Properties.BeatenStage.WorldID + 1, Properties.BeatenStage.StageID + 1);
                }
                
                if (ratingManager.CanPromptRating())
                {
                    ((Transform) appRatingWidget.transform.parent).gameObject.SetActive(true);
                    ShowAppRatingWidget();
                }
            }

            List<ChallengeState> challengeStates = Things.Get<ChallengesController>().GetChallangeResults();
            // PvP hides the challenges panel entirely. In PvE the widget gets data only when there
            // are results, and otherwise it keeps its default state.
            if (Properties.CombatMode == ECombatMode.PVP)
            {
                GetWidgetInstance<ChallengesWidget>().transform.parent.gameObject.SetActive(false);
            }
            else if (challengeStates.Count > 0)
            {
                GetWidgetInstance<ChallengesWidget>().SetData(challengeStates);
            }
             
            SetupHeroesProgression();
            
            // Called last, so the reveal coroutine reads Properties only after the lists and texts
            // above are set.
            OnShowVictory();
        }

        /// <summary>
        /// Any mode other than PVE, including PVP, takes the two-list path.
        /// </summary>
        private void SetupHeroesProgression()
        {
            if (Properties.CombatMode == ECombatMode.PVE)
            {
                SetupPVEHeroesProgression();
            }
            else
            {
                SetupPVPHeroesProgression();
            }
        }

        /// <summary>
        /// Expects at least two SimpleCharListWidget instances: index 0 for the player's heroes and
        /// index 1 for the enemy's. FinalEnemyHeroes defaults to null in the VO, so PvP callers
        /// must supply it.
        /// </summary>
        private void SetupPVPHeroesProgression()
        {
            List<SimpleCharListWidget> simpleCharListWidgets = GetAllWidgetInstances<SimpleCharListWidget>();
            
            SetListState(simpleCharListWidgets[0], Properties.FinalPlayerHeroes);
            SetListState(simpleCharListWidgets[1], Properties.FinalEnemyHeroes);
            
            // The player list is titled with the account name and the enemy list with the opponent
            // name from the VO.
            txtPlayerHeroListTitle.text = AccountDataModel.AccountDataVo.Name;
            txtEnemyHeroListTitle.text = Properties.EnemyName;
        }

        /// <summary>
        /// Fills one list with the final actors, then greys out icons of actors that died in the
        /// fight.
        /// </summary>
        private void SetListState(SimpleCharListWidget list, List<ActorController> actorControllers)
        {
            list.Initialize();

            List<ActorDataModel> heros = new List<ActorDataModel>();
            for (int i = 0; i < actorControllers.Count; i++)
            {
                ActorController actorController = actorControllers[i];
                heros.Add(actorController.actorDataModel);
            }
            
            list.ShowWithActorVOs(heros);
            // Only the items the list reports as visible are marked. Each one is matched to its
            // actor by CollectorID.
            List<CharacterIconWidget> visibleItems = list.VisibleItems();

            for (int i = 0; i < visibleItems.Count; i++)
            {
                CharacterIconWidget actorIconWidget = visibleItems[i];
                for (int j = 0; j < actorControllers.Count; j++)
                {
                    ActorController actorController = actorControllers[j];
                    // Stops at the first actor with the same CollectorID. If two actors shared an
                    // ID, only the first one's death state would count.
                    if (actorController.actorDataModel.CollectorID == actorIconWidget.ActorDataModel.CollectorID)
                    {
                        if (actorController.IsDead)
                        {
                            actorIconWidget.SetDefeated();
                        }
                        
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// PvE shows only the player's heroes. The second list's parent is hidden, and each hero
        /// icon gets a level-up animation when it gained a level, plus an XP bar.
        /// </summary>
        private void SetupPVEHeroesProgression()
        {
            List<SimpleCharListWidget> simpleCharListWidgets = GetAllWidgetInstances<SimpleCharListWidget>();
            SimpleCharListWidget playerListWidget = simpleCharListWidgets[0];
            SimpleCharListWidget enemyListWidget = simpleCharListWidgets[1];

            enemyListWidget.SetParentActive(false);
            txtPlayerHeroListTitle.text = global::Core.Localization.Localize.Text("victory_dialog_hero_progress");

            playerListWidget.Initialize();
            List<ActorDataModel> playerHeroes = new List<ActorDataModel>();

            for (int i = 0; i < Properties.FinalPlayerHeroes.Count; i++)
            {
                ActorController actorController = Properties.FinalPlayerHeroes[i];
                playerHeroes.Add(actorController.actorDataModel);
            }
            
            playerListWidget.ShowWithActorVOs(playerHeroes);

            List<CharacterIconWidget> playerVisibleItems = playerListWidget.VisibleItems();

            // Level, XP and XP needed for the next level are read from the hero's final data
            // model, as shown in the icon.
            for (int i = 0; i < playerVisibleItems.Count; i++)
            {
                CharacterIconWidget actorIconWidget = playerVisibleItems[i];
                int lvl = actorIconWidget.ActorDataModel.GetLevel(ELevelLikeThing.LEVEL);
                int xp = actorIconWidget.ActorDataModel.GetXp(ELevelLikeThing.LEVEL);
                int maxXp = actorIconWidget.ActorDataModel.GetXpForLevelUp(ELevelLikeThing.LEVEL);
                // The hero is compared with its pre-combat snapshot in InitialHeroes by
                // CollectorID. A level-up plays only when the old level is lower than the current
                // one, for example 4 before and 5 now.
                for (int j = 0; j < Properties.InitialHeroes.Count; j++)
                {
                    ActorDataModel actorController = Properties.InitialHeroes[j];
                    if (actorController.CollectorID == actorIconWidget.ActorDataModel.CollectorID)
                    {
                        if (actorController.GetLevel(ELevelLikeThing.LEVEL) < lvl)
                        {
                            actorIconWidget.PlayLevelUpAnimation();
                        }
                        
                        break;
                    }
                }
                
                // Fraction of the current level filled, for example 150 / 300 = 0.5. If maxXp is
                // 0, the float division gives Infinity or NaN rather than throwing.
                float progress = (float)xp / (float)maxXp;
                actorIconWidget.ShowXPBar(progress);
            }
        }

        /// <summary>
        /// Fills reward slots in a fixed order: currencies, energies, equipment, player XP, then
        /// PvP dominance points. Each filled slot moves itemsInitialized on by one. Every step
        /// returns as soon as all RewardConfigs slots are taken, so rewards beyond the slot count
        /// are not shown. A null LootedAwards leaves all slots empty.
        /// </summary>
        private void SetRewards()
        {
            ConsolidatedRewardVO lootedAwards = Properties.LootedAwards;

            if (lootedAwards == null)
            {
                return;
            }

            if (lootedAwards.consolidatedCurrencies.Count > 0)
            {
                for (int i = 0; i < lootedAwards.consolidatedCurrencies.Count; i++)
                {
                    if (itemsInitialized >= config.RewardConfigs.Length)
                    {
                        return;
                    }

                    // Gacha currencies get a ticket icon and, when a matching gacha item exists, a
                    // star-range label. Other currencies fall through to the plain currency branch
                    // after the continue.
                    if (CashModel.IsGachaCurrency(lootedAwards.consolidatedCurrencies[i].currencyid))
                    {
                        rewardsGOs.Add(config.RewardConfigs[itemsInitialized].GameObject);
                        rewardsAnimation.Add(config.RewardConfigs[itemsInitialized].Anim);
                        config.RewardConfigs[itemsInitialized].Text.text = LocalizeHelper.Amount(lootedAwards.consolidatedCurrencies[i].count);

                        GachaItemModel gachaItemModel = Things.Get<GachaItemModel>();
                        GachaItemVO gachaItemVo = gachaItemModel.GetFirstGachaItemByCurrencyID(lootedAwards.consolidatedCurrencies[i].currencyid);
                        if (gachaItemVo != null)
                        {
                            // Looks up the range of actor stars the ticket's loot gacha can yield
                            // and writes it as localized text.
                            KeyValuePair<int, int> lootGachaTicketStarRange = LootGatchaModel.FindGachaTicketActorStarRangeByLootGachaID(gachaItemVo.LootGachaID);
                            config.RewardConfigs[itemsInitialized].StarRangeText.text = LootGatchaBalancingModel.LocalizeRangeWithStars(lootGachaTicketStarRange);
                            config.RewardConfigs[itemsInitialized].StarRangeBackground.SetActive(true);
                        }
                        
                        // The amount text set a few lines above is replaced with 0 here. Update
                        // then counts it up to targetAmount.
                        config.RewardConfigs[itemsInitialized].Text.text = global::Core.Localization.Localize.Number(0);
                        config.RewardConfigs[itemsInitialized].currentAmount = 0;
                        config.RewardConfigs[itemsInitialized].targetAmount = lootedAwards.consolidatedCurrencies[i].count;

                        // Clears any icon left in the anchor before creating the new one, so a
                        // reused slot never shows two icons.
                        config.RewardConfigs[itemsInitialized].IconAnchor.gameObject.transform.DestroyAllChildren();
                        if (gachaItemVo != null)
                        {
                            Things.Get<IconFactory>().CreateGatchaTicketIcon(config.RewardConfigs[itemsInitialized].IconAnchor, gachaItemVo.Id);
                        }

                        itemsInitialized += 1;
                        continue;
                    }
                    
                    rewardsGOs.Add(config.RewardConfigs[itemsInitialized].GameObject);
                    rewardsAnimation.Add(config.RewardConfigs[itemsInitialized].Anim);
                    config.RewardConfigs[itemsInitialized].StarRangeBackground.SetActive(false);
                    config.RewardConfigs[itemsInitialized].StarRangeText.gameObject.SetActive(false);
                    config.RewardConfigs[itemsInitialized].IconAnchor.gameObject.transform.DestroyAllChildren();
                    config.RewardConfigs[itemsInitialized].Text.text = global::Core.Localization.Localize.Number(0);
                    config.RewardConfigs[itemsInitialized].currentAmount = 0;
                    config.RewardConfigs[itemsInitialized].targetAmount = lootedAwards.consolidatedCurrencies[i].count;
                    IconFactory.CreateCurrencyIcon(config.RewardConfigs[itemsInitialized].IconAnchor, lootedAwards.consolidatedCurrencies[i].currencyid);
                    
                    itemsInitialized += 1;
                }
            }
            
            if (itemsInitialized >= config.RewardConfigs.Length)
            {
                return;
            }
            
            if (lootedAwards.consolidatedEnergies.Count > 0)
            {
                for (int i = 0; i < lootedAwards.consolidatedEnergies.Count; i++)
                {
                    if (itemsInitialized >= config.RewardConfigs.Length)
                    {
                        return;
                    }

                    // Energy slots show their final amount straight away. currentAmount and
                    // targetAmount are not set for them here.
                    rewardsGOs.Add(config.RewardConfigs[itemsInitialized].GameObject);
                    rewardsAnimation.Add(config.RewardConfigs[itemsInitialized].Anim);
                    config.RewardConfigs[itemsInitialized].Text.text = LocalizeHelper.Amount(lootedAwards.consolidatedEnergies[i].count);
                    config.RewardConfigs[itemsInitialized].StarRangeBackground.SetActive(false);
                    config.RewardConfigs[itemsInitialized].StarRangeText.gameObject.SetActive(false);
                    config.RewardConfigs[itemsInitialized].IconAnchor.gameObject.transform.DestroyAllChildren();
                    IconFactory.CreateEnergyIcon(config.RewardConfigs[itemsInitialized].IconAnchor);

                    itemsInitialized += 1;
                }
            }
            
            if (itemsInitialized >= config.RewardConfigs.Length)
            {
                return;
            }
            
            // Each consolidated equipment entry becomes one slot. It shows the number of pieces
            // and one inline star sprite per star of the first piece, so every entry needs at
            // least one item in equipmentList.
            for (int i = 0; i < lootedAwards.consolidatedEquipments.Count; i++)
            {
                if (itemsInitialized >= config.RewardConfigs.Length)
                {
                    return;
                }

                rewardsGOs.Add(config.RewardConfigs[itemsInitialized].GameObject);
                rewardsAnimation.Add(config.RewardConfigs[itemsInitialized].Anim);
                config.RewardConfigs[itemsInitialized].Text.text = global::Core.Localization.Localize.Number(lootedAwards.consolidatedEquipments[i].equipmentList.Count);
                config.RewardConfigs[itemsInitialized].StarRangeText.text = string.Empty;
                string starText = string.Empty;
                for (int j = 0; j < lootedAwards.consolidatedEquipments[i].equipmentList[0].Stars; j++)
                {
                    // Appends one TextMeshPro inline sprite tag per star. For example, 3 stars
                    // gives three star sprites in a row.
                    starText = starText + "<sprite name=inline_icons_star>";
                }
                config.RewardConfigs[itemsInitialized].StarRangeText.text = starText;
                
                config.RewardConfigs[itemsInitialized].IconAnchor.gameObject.transform.DestroyAllChildren();
                IconFactory.CreateEquipmentIconAsync(config.RewardConfigs[itemsInitialized].IconAnchor, lootedAwards.consolidatedEquipments[i].equipmentList[0].CollectorsId);
                config.RewardConfigs[itemsInitialized].StarRangeBackground.SetActive(true);

                itemsInitialized += 1;
            }
            
            if (itemsInitialized >= config.RewardConfigs.Length)
            {
                return;
            }
            
            // Player XP is added only when greater than zero. Like currencies, its text starts at
            // 0 and counts up to the XP total.
            if (lootedAwards.consolidatedPlayerXp.count > 0)
            {
                rewardsGOs.Add(config.RewardConfigs[itemsInitialized].GameObject);
                rewardsAnimation.Add(config.RewardConfigs[itemsInitialized].Anim);
                config.RewardConfigs[itemsInitialized].IconAnchor.gameObject.transform.DestroyAllChildren();
                IconFactory.CreatePlayerXPIcon(config.RewardConfigs[itemsInitialized].IconAnchor.rectTransform());
                config.RewardConfigs[itemsInitialized].Text.text = global::Core.Localization.Localize.Number(0);
                config.RewardConfigs[itemsInitialized].currentAmount = 0;
                config.RewardConfigs[itemsInitialized].targetAmount = lootedAwards.consolidatedPlayerXp.count;
                config.RewardConfigs[itemsInitialized].StarRangeText.gameObject.SetActive(false);
                config.RewardConfigs[itemsInitialized].StarRangeBackground.SetActive(true);

                itemsInitialized += 1;
            }
            
            if (itemsInitialized >= config.RewardConfigs.Length)
            {
                return;
            }
            
            // PvP adds one extra slot for the dominance points from the VO, counted up from 0 like
            // XP.
            if (Properties.CombatMode == ECombatMode.PVP)
            {
                RewardConfig rewardConfig = config.RewardConfigs[itemsInitialized];
                rewardsGOs.Add(rewardConfig.GameObject);
                rewardsAnimation.Add(rewardConfig.Anim);
                rewardConfig.IconAnchor.gameObject.transform.DestroyAllChildren();
                IconFactory.CreateDominanceIcon(rewardConfig.IconAnchor.rectTransform(), 200);
                rewardConfig.Text.text = global::Core.Localization.Localize.Number(0);
                rewardConfig.currentAmount = 0;
                rewardConfig.targetAmount = Properties.DominancePoints;
                rewardConfig.StarRangeText.gameObject.SetActive(false);
                rewardConfig.StarRangeBackground.SetActive(false);

                itemsInitialized += 1;
            }
        }

        #region DEFAULT_DIALOG_FUNCTIONALITY

        /// <summary>
        /// The displayed guard keeps repeated calls from starting a second reveal coroutine.
        /// </summary>
        private void OnShowVictory()
        {
            if (displayed)
            {
                return;
            }

            displayed = true;

            StartCoroutine(DisplayDialog());
        }

        /// <summary>
        /// Timeline from the call: after 0.5 s the background appears, slots are filled and stars
        /// start. At 1.0 s the reward count-up starts and the slots appear 0.7 s later. At 2.0 s
        /// the alliance-points widget is shown if any were earned.
        /// </summary>
        private IEnumerator DisplayDialog()
        {
            yield return new WaitForSeconds(0.5f);
            backgroundGameObject.SetActive(true);
            SetRewards();
            StartStarsAnimation();
            yield return new WaitForSeconds(0.5f);
            StartRewardsAnimation();

            yield return new WaitForSeconds(1f);
            // Null-checked here because SetRewards may have returned early for null loot, and this
            // branch reads the same object again.
            if (Properties.LootedAwards != null && Properties.LootedAwards.consolidatedAlliancePoints.count > 0)
            {
                TyranyRewardWidget tyranyRewardWidget = GetWidgetInstance<TyranyRewardWidget>();
                ((Transform)tyranyRewardWidget.transform.parent).gameObject.SetActive(true);
                tyranyRewardWidget.Initialize(Properties.LootedAwards.consolidatedAlliancePoints.count);
            }

        }
        
        private void StartStarsAnimation()
        {
            StartCoroutine(PlayStarsAnimation());
        }

        /// <summary>
        /// Reveals the first StarsCount stars one every 0.2 s. For example, 3 stars finish 0.4 s
        /// after the first. StarsCount must not exceed StarsConfig.Length.
        /// </summary>
        private IEnumerator PlayStarsAnimation()
        {
            for (int i = 0; i < Properties.StarsCount; i++)
            {
                config.StarsConfig[i].StarGO.SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
        }

        /// <summary>
        /// Runs every frame. The reward count-up runs only while updateRewards is set, and the star
        /// toggle below runs every frame regardless.
        /// </summary>
        private void Update()
        {
            if (updateRewards)
            {
                countingTimer += Time.deltaTime;
                // With countingMaxTime = 1 s, 0.5 s elapsed gives 0.5. Mathf.Lerp clamps the
                // factor to 1, so a target of 200 reads 100 at that moment and 200 at the end.
                float targetProgress = countingTimer / countingMaxTime;

                for (int i = 0; i < itemsInitialized; i++)
                {
                    // Slots whose currentAmount already equals targetAmount are skipped. That
                    // includes slots where both are 0.
                    if (config.RewardConfigs[i].currentAmount != config.RewardConfigs[i].targetAmount)
                    {
                        int count = Mathf.RoundToInt(Mathf.Lerp(0f, config.RewardConfigs[i].targetAmount, targetProgress));
                        config.RewardConfigs[i].Text.text = global::Core.Localization.Localize.Number(count);
                    }
                }

                // The count-up stops on the first frame past full progress. By then Lerp has
                // already written the exact target values.
                if (targetProgress > 1f)
                {
                    updateRewards = false;
                }
            }
            
            // Each star whose ExposedStar image is enabled is disabled and re-enabled in the same
            // frame. Disabled images are left untouched.
            for (int i = 0; i < config.StarsConfig.Length; i++)
            {
                if (!config.StarsConfig[i].ExposedStar.enabled)
                {
                    continue;
                }
                config.StarsConfig[i].ExposedStar.enabled = false;
                config.StarsConfig[i].ExposedStar.enabled = true;
            }
        }

        private void StartRewardsAnimation()
        {
            StartCoroutine(PlayRewardsAnimation());
        }

        /// <summary>
        /// Counting starts at once, but the slots become visible only after 0.7 s. With the 1 s
        /// count-up, the numbers keep rising for about 0.3 s after the slots appear.
        /// </summary>
        private IEnumerator PlayRewardsAnimation()
        {
            updateRewards = true;
            
            yield return new WaitForSeconds(0.7f);

            for (int i = 0; i < rewardsAnimation.Count; i++)
            {
                rewardsGOs[i].SetActive(true);
            }
            
            // More than four reward slots hides the dividers.
            if (rewardsGOs.Count > 4)
            {
                dividers.SetActive(false);
            }
        }

        #endregion
        
        /// <summary>
        /// The intro's first callback leads to the store-rating step. The second callback treats
        /// the answer as negative.
        /// </summary>
        private void ShowAppRatingWidget()
        {
            appRatingWidget.Initialize();
            appRatingWidget.ShowIntro(ShowRating, OnNegativeIntroRating);
        }

        /// <summary>
        /// In PvP a rating can trigger only after the last opponent of the tier. Otherwise the
        /// result is false. PvE always asks the rating manager with the one-based world and stage
        /// numbers.
        /// </summary>
        private bool IsToDisplayRating()
        {
            if (Properties.CombatMode == ECombatMode.PVP)
            {
                if (CombatModel.IsLastPvpOpponent)
                {
                    int tierID = CombatModel.PvPTierID;
                    return ratingManager.IsTriggerPvPRating(tierID);
                }
            }
            else
            {
                return ratingManager.IsTriggerPvERating(Properties.BeatenStage.Difficulty, Properties.BeatenStage.WorldID + 1, Properties.BeatenStage.StageID + 1);
            }

            return false;
        }
        
        /// <summary>
        /// Second step after a positive intro. The player either goes to the store or chooses
        /// later.
        /// </summary>
        private void ShowRating()
        {
            appRatingWidget.ShowRating(OnRating, OnLaterRating);
        }

        /// <summary>
        /// A negative intro answer hides the widget and opens the feedback popup instead of the
        /// store.
        /// </summary>
        private void OnNegativeIntroRating()
        {
            ((Transform) appRatingWidget.transform.parent).gameObject.SetActive(false);
            UiManager.Show(UiElementNames.FEEDBACK_BOX_POPUP, new FeedbackBoxPopupVO(false));
        }

        /// <summary>
        /// The widget stays open after the store opens. A following "later" then skips the "maybe
        /// later" tracking because of alreadyRated.
        /// </summary>
        private void OnRating()
        {
            alreadyRated = true;
            ratingManager.OpenStore();
        }

        /// <summary>
        /// Hides the widget and defers the prompt through the rating manager, then collapses the
        /// background back to its stored height.
        /// </summary>
        private void OnLaterRating()
        {
            ((Transform) appRatingWidget.transform.parent).gameObject.SetActive(false);
            ratingManager.TriggerLater();

            if (!alreadyRated)
            {
                ratingManager.Tracking(ERatingDialog.RatingStoreDialog, "maybe later");
            }

            AnimateBackgroundSize(false);
        }

        /// <summary>
        /// Expanding tweens offsetMin.y to sizeWithAppRating, while collapsing returns to
        /// previousBackgroundHeight. The current value is saved before the tween starts. For
        /// example, going from -300 to an expanded height saves -300, and a later collapse tweens
        /// back to -300.
        /// </summary>
        private void AnimateBackgroundSize(bool isExpanding = true)
        {
            float targetOffset = backgroundImageRectTransform.offsetMin.y;
            targetOffset = isExpanding ? sizeWithAppRating : previousBackgroundHeight;

            previousBackgroundHeight = backgroundImageRectTransform.offsetMin.y;
            float time = 0.2f;
           
             // Tweens over 0.2 s, writing each intermediate value through SetBackgroundOffsetMin.
             DOTween.To(SetBackgroundOffsetMin, backgroundImageRectTransform.offsetMin.y, targetOffset, time);
        }
        
        /// <summary>
        /// offsetMin is a struct property, so it is copied, changed and assigned back. Changing
        /// only y keeps the x offset.
        /// </summary>
        private void SetBackgroundOffsetMin(float value)
        {
            Vector2 newOffset = backgroundImageRectTransform.offsetMin;
            newOffset.y = value;
            backgroundImageRectTransform.offsetMin = newOffset;
        }
        
        /// <summary>
        /// If the rating widget is still visible when the dialog closes, the intro is tracked as
        /// seen before the base class closes the dialog.
        /// </summary>
        public override void Close()
        {
            if (appRatingWidget != null && appRatingWidget.gameObject.activeInHierarchy)
            {
                ratingManager.Tracking(ERatingDialog.RatingIntroDialog, "seen");
            }
            
            base.Close();
        }
    }

    /// <summary>
    /// Scene references for the dialog, set in the Unity inspector and serialized with it.
    /// </summary>
    [Serializable]
    public class VictoryDialogConfig
    {
        public bool IsPVP;
        public TextMeshProUGUI Title;
        public RewardConfig[] RewardConfigs;
        public StarConfig[] StarsConfig;
        public GameObject VictorySeal;
    }
    
    /// <summary>
    /// One reward slot. currentAmount and targetAmount drive the count-up in Update, and SetRewards
    /// resets them for currency, XP and dominance slots.
    /// </summary>
    [Serializable]
    public class RewardConfig
    {
        public GameObject GameObject;
        public Transform IconAnchor;
        public Animation Anim;
        public TextMeshProUGUI Text;
        public TextMeshProUGUI StarRangeText;
        public GameObject StarRangeBackground;
        public GameObject[] StarGameObjects;
        public int currentAmount;
        public int targetAmount;
    }
    
    /// <summary>
    /// StarGO is revealed by PlayStarsAnimation. ExposedStar is the image that Update toggles every
    /// frame while it is enabled.
    /// </summary>
    [Serializable]
    public class StarConfig
    {
        public GameObject StarGO;
        public Image ExposedStar;
    }

    /// <summary>
    /// Data passed to the victory dialog. InitialHeroes are pre-combat snapshots, compared with
    /// FinalPlayerHeroes to detect level-ups in PvE.
    /// </summary>
    public class VictoryDialogVO : IViewPropertiesVO
    {
        public int StarsCount { get; private set; }
        public long TotalXp { get; private set; }
        public ConsolidatedRewardVO LootedAwards { get; private set; }
        public StageAddress BeatenStage { get; private set; }
        public ECombatMode CombatMode { get; private set; }
        public List<ActorController> FinalPlayerHeroes { get; private set; }
        public List<ActorController> FinalEnemyHeroes { get; private set; }
        public string EnemyName { get; private set; }
        public List<ActorDataModel> InitialHeroes { get; private set; }
        public double BattleDuration { get; set; }
        public int DominancePoints { get; private set; }
        /// <summary>
        /// The enemy list, enemy name and dominance points are optional and default to null, null
        /// and 0. The PvP display path reads FinalEnemyHeroes, so PvP callers have to provide them.
        /// </summary>
        public VictoryDialogVO(int starsCount, long totalXp, ConsolidatedRewardVO lootedAwards, StageAddress beatenStage, ECombatMode pCombatMode, List<ActorController> pFinalPlayerHeroes, List<ActorDataModel> pInitialHeroes, double battleDuration, List<ActorController> pFinalEnemyHeroes = null, string pEnemyName = null, int dominancePoints = 0)
        {
            StarsCount = starsCount;
            TotalXp = totalXp;
            LootedAwards = lootedAwards;
            BeatenStage = beatenStage;
            CombatMode = pCombatMode;
            FinalPlayerHeroes = pFinalPlayerHeroes;
            InitialHeroes = pInitialHeroes;
            BattleDuration = battleDuration;
            FinalEnemyHeroes = pFinalEnemyHeroes;
            EnemyName = pEnemyName;
            DominancePoints = dominancePoints;
        }
    }
}
