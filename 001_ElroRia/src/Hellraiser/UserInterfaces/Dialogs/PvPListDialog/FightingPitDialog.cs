/*
 * Runs the fighting pit dialog, which shows a list of PvP opponents, a tier progress bar, a
 * countdown and the possible rewards for the current tier. Initialize asks the server for
 * opponents. The first update signal builds the entry views and tier markers. Every later update
 * goes through UpdatePvpOpponents, which also starts the one-second countdown. When all opponents
 * are beaten, the dialog either shows the reward popup and then tweens the marker to the next
 * tier, or offers a gem-priced call for the next wave through costCheckFlow. Tier, time left and
 * the current Properties are shared state between the update handler, the countdown tick and the
 * cost calculation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ECurrencyType = ElroRia.Hellraiser.Account.VOs.CurrencyType;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.PvP.Commands;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.SimpleLogger;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    public class FightingPitDialog : AViewController<FightingPitDialogVO>
    {
        #region injections

        [Inject]
        public StartPvPPreServerSignal StartPvPPreServerSignal { get; set; }

        [Inject]
        public RefreshPvPOpponentsPreServerSignal RefreshPvPOpponentsPreServerSignal { get; set; }

        [Inject]
        public GetPvPOpponentsPreServerSignal GetPvPOpponentsPreServerSignal { get; set; }

        [Inject]
        public ActorsBalancingModel ActorBalancingModel { get; set; }

        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public PvpStageBalancingModel PvpStageBalancingModel { get; set; }

        [Inject]
        public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public TimeCallbacks TimeCallbacks { get; set; }

        [Inject]
        public PvPCallbacks PvPCallbacks { get; set; }

        #endregion

        #region  unity inspector fields

        [SerializeField]
        private List<FightingPitOpponentEntry> pvPEntryViews;

        [SerializeField]
        private TextMeshProUGUI nextResetTxt; // next refresh of list

        [SerializeField]
        private List<PvPFightingPitTierMarker> pvpTierMarkers; // marker for a tier in the progress bar

        [SerializeField]
        private GameObject callInNextOverlay; // overlay for calling next wave

        [SerializeField]
        private TextMeshProUGUI callInNextWaveTxt;

        [SerializeField]
        private TextMeshProUGUI callInNextWavePriceTxt;

        [SerializeField]
        private TextMeshProUGUI stageXRewardLabelTxt;

        [SerializeField]
        private TextMeshProUGUI nextStageInTimeTxt; // next tier time duration

        [SerializeField]
        private Slider nextStageSlider;

        [SerializeField]
        private GameObject opponentEntryPrefab;

        [SerializeField]
        private Transform scrollListAnchor;

        [SerializeField]
        private GameObject tierRewardsGameObject;

        [SerializeField]
        private GameObject currentTierMarker; // marker for indicating the current tier

        [SerializeField]
        private TextMeshProUGUI currentTierMarkerTxt; // marker text for the current tier

        [SerializeField]
        private FightingPitTierRewardWidget pvpReward; // hc1 + jewel reward for that tier

        [SerializeField]
        private Animation rewardAnimations;

        [SerializeField]
        private GameObject stageGameObject;

        [SerializeField]
        private GameObject stageProgressGameObject;

        [SerializeField]
        private UIPlaySoundComponent pvpSliderSound; // ENT-9610

        [SerializeField]
        private UIPlaySoundComponent wooshSound; // ENT-9610

        [SerializeField]
        private CostCheckFlowComponent costCheckFlow;

        #endregion

        #region private fields

        /// <summary>
        /// The update handler resets this from the server data, and the tick lowers it every
        /// second. Once it reaches zero or below, the tick asks the server for opponents again.
        /// </summary>
        private float currentTierRefreshTimeLeft; // time in seconds until the current pvp tier gets defaulted
        private float dailyTierRefreshTimeLeft; // time in seconds until the next daily pvp tier refresh
        private string pvpOpponentName;
        private int pvpOpponentLevel;
        private UUID opponentId;

        /// <summary>
        /// Local X of the current-tier marker before any move. Marker positions are computed as
        /// this value plus the marker index times 168.
        /// </summary>
        private float currentMarkerStartX;
        /// <summary>
        /// The tier shown and priced by the dialog. It can be one ahead of the server's TierID
        /// while a reward popup is still open.
        /// </summary>
        private int currentTier;
        private bool areRewardsInitialized;

        #endregion

        /// <summary>
        /// The overlay, rewards panel and stage objects stay hidden until the first opponent data
        /// arrives. The marker's start X is read here, before any tween or reposition can move it.
        /// </summary>
        public override void Initialize()
        {
            callInNextOverlay.SetActive(false);
            tierRewardsGameObject.SetActive(false);
            stageGameObject.SetActive(false);
            stageProgressGameObject.SetActive(false);

            currentMarkerStartX = currentTierMarker.transform.localPosition.x;

            GetPvPOpponentsFromServer();
            AddListeners();
        }

        private void OnEnable()
        {
            Things.Get<TrackingManager>().StartPerformanceTracking("FIGHTING_PIT_DIALOG");
        }

        private void OnDisable()
        {
            Things.Get<TrackingManager>().StopPerformanceTracking("FIGHTING_PIT_DIALOG");
        }

        /// <summary>
        /// Killing the marker's tweens stops AfterTween from firing through OnComplete after the
        /// dialog has closed.
        /// </summary>
        public override void Close()
        {
            DOTween.Kill(currentTierMarker.transform);
            RemoveListeners();
            base.Close();
        }

        protected override void OnDestroy()
        {
            StopCoroutine(nameof(WaitToPlayFloatingAnimation));
            RemoveListeners();
        }

        private void AddListeners()
        {
            PvPCallbacks.UpdatePvPOpponentsSignal.AddListener(ReceivedPvpOpponentsFirstTime);
            PvPCallbacks.StartPvPCombatFailSignal.AddListener(StartCombatFailResponse);
        }

        /// <summary>
        /// Removes the tick and both update handlers, so it is harmless to call from both Close and
        /// OnDestroy.
        /// </summary>
        private void RemoveListeners()
        {
            TimeCallbacks.UpdateEverySecondCallback.RemoveListener(UnscaledOneSecondTick);
            PvPCallbacks.UpdatePvPOpponentsSignal.RemoveListener(ReceivedPvpOpponentsFirstTime);
            PvPCallbacks.UpdatePvPOpponentsSignal.RemoveListener(ReceivedPvpOpponents);
            PvPCallbacks.StartPvPCombatFailSignal.RemoveListener(StartCombatFailResponse);
        }

        private void GetPvPOpponentsFromServer()
        {
            GetPvPOpponentsPreServerSignal.Dispatch();
        }

        /// <summary>
        /// Handles only the first update signal. It builds the views, then swaps itself out for
        /// ReceivedPvpOpponents. The update runs with isUpdate false so the team views are not
        /// treated as an update. The one-second tick is added only after this, so Properties is
        /// already set when SetTime reads it.
        /// </summary>
        private void ReceivedPvpOpponentsFirstTime(FightingPitDialogVO updatedProperties)
        {
            InitTierMarkers();
            InitOpponentViews();

            stageGameObject.SetActive(true);
            stageProgressGameObject.SetActive(true);

            rewardAnimations.Play("RewardFloating");
            
            PvPCallbacks.UpdatePvPOpponentsSignal.RemoveListener(ReceivedPvpOpponentsFirstTime);
            UpdatePvpOpponents(updatedProperties, false);
            PvPCallbacks.UpdatePvPOpponentsSignal.AddListener(ReceivedPvpOpponents);
            TimeCallbacks.UpdateEverySecondCallback.AddListener(UnscaledOneSecondTick);
            TrackReady();
        }

        private void ReceivedPvpOpponents(FightingPitDialogVO updatedProperties)
        {
            UpdatePvpOpponents(updatedProperties);
        }

        /// <summary>
        /// Both timers count down by the elapsed time. At exactly zero, the display still refreshes
        /// and a new server request is sent in the same tick. Below zero, a request is sent every
        /// tick until new data resets the timer.
        /// </summary>
        public void UnscaledOneSecondTick(float pElapsedTime)
        {
            currentTierRefreshTimeLeft -= pElapsedTime;
            dailyTierRefreshTimeLeft -= pElapsedTime;

            if (currentTierRefreshTimeLeft >= 0)
            {
                SetTime(currentTierRefreshTimeLeft, dailyTierRefreshTimeLeft);
                if (callInNextOverlay.activeInHierarchy)
                {
                    // The skip cost falls as time runs down, so a visible overlay is re-priced
                    // every second.
                    UpdateNextOverlayStatus(true, currentTierRefreshTimeLeft); // IEC-51: update the overlay cost when the whos tier is beaten
                }
            }

            if (currentTierRefreshTimeLeft <= 0)
            {
                GetPvPOpponentsFromServer();
            }
        }

        /// <summary>
        /// Adds one entry to the widget for each reward kind the stage's loot gacha holds, in a
        /// fixed order: hero, elemental, potions, relic, then the chips, gems and points
        /// currencies. Hero and elemental ranges are shown with stars, the others without. A gacha
        /// that holds nothing in these categories leaves the widget with only its stage id set.
        /// </summary>
        private void OnRewardDataChanged(FightingPitTierRewardWidget view, PvPStage stage)
        {
            view.Initialize(stage.id);
            if (LootGatchaBalancingModel.ContainsGachaTicket(stage.lootGachaID) || LootGatchaBalancingModel.ContainsActor(stage.lootGachaID))
            {
                KeyValuePair<int, int> gTstarRange = LootGatchaBalancingModel.FindGachaTicketActorStarRangeByLootGachaID(stage.lootGachaID, true);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithStars(gTstarRange), Localize.Text("fighting_pit_reward_hero"));
            }

            if (LootGatchaBalancingModel.ContainsElementals(stage.lootGachaID))
            {
                KeyValuePair<int, int> elementalStarRange = LootGatchaBalancingModel.FindGachaTicketElementalStarRangeByLootGachaID(stage.lootGachaID);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithStars(elementalStarRange), Localize.Text("fighting_pit_reward_elemental"));
            }

            if (LootGatchaBalancingModel.ContainsEnergy(stage.lootGachaID))
            {
                KeyValuePair<int, int> advRange = LootGatchaBalancingModel.FindAdventureModeEnergyRangeByLootGachaID(stage.lootGachaID);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithoutStars(advRange), Localize.Text("fighting_pit_reward_potions"));
            }

            if (LootGatchaBalancingModel.ContainsEquipment(stage.lootGachaID))
            {
                KeyValuePair<int, int> equipmentRange = LootGatchaBalancingModel.FindEquipmentRangeByLootGachaID(stage.lootGachaID);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithStars(equipmentRange), Localize.Text("fighting_pit_reward_relic"));
            }

            if (LootGatchaBalancingModel.ContainsNormalCurrency(stage.lootGachaID, (int)ECurrencyType.CHIPS))
            {
                KeyValuePair<int, int> chipsRange = LootGatchaBalancingModel.FindCurrencyRangeByLootGachaID(stage.lootGachaID, (int)ECurrencyType.CHIPS);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithoutStars(chipsRange), Localize.Text("fighting_pit_reward_soft"));
            }

            if (LootGatchaBalancingModel.ContainsNormalCurrency(stage.lootGachaID, (int)ECurrencyType.GEMS))
            {
                KeyValuePair<int, int> gemsRange = LootGatchaBalancingModel.FindCurrencyRangeByLootGachaID(stage.lootGachaID, (int)ECurrencyType.GEMS);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithoutStars(gemsRange), Localize.Text("fighting_pit_reward_hard1"));
            }

            if (LootGatchaBalancingModel.ContainsNormalCurrency(stage.lootGachaID, (int)ECurrencyType.POINTS))
            {
                KeyValuePair<int, int> pointsRange = LootGatchaBalancingModel.FindCurrencyRangeByLootGachaID(stage.lootGachaID, (int)ECurrencyType.POINTS);
                view.ShowEntry(LootGatchaBalancingModel.LocalizeRangeWithoutStars(pointsRange), Localize.Text("fighting_pit_reward_hard2"));
            }
        }

        /// <summary>
        /// Gives each marker the stage id at the same index. This needs at least as many balancing
        /// stages as there are markers.
        /// </summary>
        private void InitTierMarkers()
        {
            List<PvPStage> pvPStages = PvpStageBalancingModel.PvPStages;

            for (int i = 0; i < pvpTierMarkers.Count; i++)
            {
                pvpTierMarkers[i].TierID = pvPStages[i].id;
            }
        }

        /// <summary>
        /// Creates five opponent entries under the scroll anchor and appends them to pvPEntryViews,
        /// which UpdatePvpOpponents iterates. Their accordion elements are then handed to the
        /// anchor's CustomAccordion in the same order. It also reassigns the first five tier
        /// markers' ids, so there must be at least five markers and five stages.
        /// </summary>
        private void InitOpponentViews()
        {
            List<CustomAccordionElement> entries = new List<CustomAccordionElement>();
            List<PvPStage> pvPStages = PvpStageBalancingModel.PvPStages;

            for (int i = 0; i < 5; i++)
            {
                var newEntry = Instantiate(opponentEntryPrefab);
                newEntry.transform.SetParent(scrollListAnchor, false);

                FightingPitOpponentEntry entry = newEntry.GetComponent<FightingPitOpponentEntry>();

                pvpTierMarkers[i].TierID = pvPStages[i].id;
                
                pvPEntryViews.Add(entry);
                entries.Add(entry.AccordionElement);
            }
            
            CustomAccordion accordion = scrollListAnchor.GetComponent<CustomAccordion>();
            accordion.Initialize(entries);
        }
        
        /// <summary>
        /// Builds the team from the five hero slots in order and skips any null slot. An opponent
        /// with heroes only in slots 1 and 3 gives a list of two.
        /// </summary>
        private List<ActorDataModel> ParseOpponentTeam(PvpOpponent pvpOpponent)
        {
            List<ActorDataModel> attackingTeam = new List<ActorDataModel>();
            
            ActorDataModel actorDataModel = Parse(pvpOpponent.hero1);
            if (actorDataModel != null)
                attackingTeam.Add(actorDataModel);
            
            actorDataModel = Parse(pvpOpponent.hero2);
            if (actorDataModel != null)
                attackingTeam.Add(actorDataModel);
            
            actorDataModel = Parse(pvpOpponent.hero3);
            if (actorDataModel != null)
                attackingTeam.Add(actorDataModel);
            
            actorDataModel = Parse(pvpOpponent.hero4);
            if (actorDataModel != null)
                attackingTeam.Add(actorDataModel);
            
            actorDataModel = Parse(pvpOpponent.hero5);
            if (actorDataModel != null)
                attackingTeam.Add(actorDataModel);
            
            return attackingTeam;
        }
        
        /// <summary>
        /// Returns null for an empty slot. Otherwise it returns the balancing blueprint for the
        /// enemy with its parsed equipment appended to the blueprint's slots.
        /// </summary>
        private ActorDataModel Parse(CombatEnemy hero)
        {
            if (hero != null)
            {
                ActorDataModel actorDataModel = ActorBalancingModel.GetBlueprint(hero);
                List<EquipmentSlotVO> parsedEquipment = EquipmentBalancingModel.ParseEquipmentItems(hero.equipmentItems);
                
                if (parsedEquipment != null)
                    actorDataModel.EquipmentSlots.AddRange(parsedEquipment);

                return actorDataModel;
            }

            return null;
        }

        /// <summary>
        /// Applies a server snapshot. The opponents list must hold at least one entry per entry
        /// view, because it is indexed by view index. The number of undefeated opponents sets
        /// IsLastPvpOpponent, which is true only when exactly one remains. When all are defeated
        /// and rewards came with the snapshot, currentTier is moved ahead but the marker waits for
        /// OnRewardsClosed. Without rewards, the labels jump straight to the next tier. A drop in
        /// tier, for example from 3 back to 1, animates the marker back.
        /// </summary>
        private void UpdatePvpOpponents(FightingPitDialogVO updatedProperties, bool isUpdate = true)
        {
            int previousTier = currentTier;
            currentTier = updatedProperties.TierID;
            UpdateFieldsWithTier(updatedProperties.TierID);

            List<PvpOpponent> opponents = updatedProperties.PvPOpponents;
            bool isAllDefeated = true;

            int undefeatedOpponents = 0;
            
            for (int i = 0; i < pvPEntryViews.Count; i++)
            {
                List<ActorDataModel> team = ParseOpponentTeam(opponents[i]);
                if (!opponents[i].defeated)
                {
                    isAllDefeated = false;
                    undefeatedOpponents++;
                }

                UUID id = new UUID(opponents[i].accountId);
                // The "just attacked" flag is true only for a defeated entry whose id matches the
                // opponent this dialog last sent the player against.
                pvPEntryViews[i].SetInfo(id, opponents[i].name, opponents[i].pvpRanking, opponents[i].pvpStrength,
                    opponents[i].defeated, opponents[i].defeated && AccountDataModel.LastAttackedFightingPitPlayerID == id, OnStartCombat);

                pvPEntryViews[i].UpdateTeam(team, isUpdate);
                if (opponents[i].defeated && AccountDataModel.LastAttackedFightingPitPlayerID == id)
                {
                    wooshSound.Play(); // ENT-9610
                }
            }

            if (isAllDefeated)
            {
                if (updatedProperties.Rewards != null)
                {
                    // next stage to be reached
                    if (!PvpStageBalancingModel.IsLastStage(updatedProperties.TierID))
                    {
                        currentTier = updatedProperties.TierID + 1;
                        //ENT-9259:'old' stage being refreshed - wait for rewards dialog to close for the next stage to become active
                    }
                    // last stage to be reached
                    else
                    {
                        currentTier = updatedProperties.TierID;
                    }

                    UiManager.Show(UiElementNames.REWARD_POPUP, new RewardPopupVO(updatedProperties.Rewards, OnRewardsClosed));
                }
                else
                {
                    //if we missed the rewards, go directly to the next tier
                    if (!PvpStageBalancingModel.IsLastStage(updatedProperties.TierID))
                    {
                        UpdateFieldsWithTier(updatedProperties.TierID + 1);
                        currentTier = updatedProperties.TierID + 1;
                    }
                    else
                    {
                        UpdateFieldsWithTier(updatedProperties.TierID);
                    }
                    UpdateNextOverlayStatus(true, updatedProperties.TierRefreshTimeLeft);
                
            }
            }
            else
            {
                UpdateNextOverlayStatus(false, updatedProperties.TierRefreshTimeLeft);
            }

            Things.Get<CombatModel>().PvPTierID = currentTier;
            Things.Get<CombatModel>().IsLastPvpOpponent = undefeatedOpponents == 1;

            // Properties is replaced before SetTime, because SetTime reads the tier length from
            // Properties.TierID.
            currentTierRefreshTimeLeft = updatedProperties.TierRefreshTimeLeft;
            dailyTierRefreshTimeLeft = updatedProperties.DailyTierRefreshTimeLeft;
            Properties = updatedProperties;
            SetTime(currentTierRefreshTimeLeft, dailyTierRefreshTimeLeft);
            // Clearing the last-attacked id means the woosh and highlight happen only on the first
            // update after a fight.
            AccountDataModel.LastAttackedFightingPitPlayerID = null;

            if (previousTier > currentTier)
            {
                AnimateToTier(currentTier);
            }
        }

        /// <summary>
        /// Runs when the reward popup closes. It moves the marker to the tier already stored in
        /// currentTier and opens the next-wave overlay, priced from the time left in the last
        /// snapshot.
        /// </summary>
        private void OnRewardsClosed()
        {
            rewardAnimations.Play("RewardOut");
            wooshSound.Play();
            AnimateToTier(currentTier);
            UpdateNextOverlayStatus(true, Properties.TierRefreshTimeLeft);
        }

        private IEnumerator WaitToPlayFloatingAnimation(float waitTime)
        {
            yield return new WaitForSeconds(waitTime);
            rewardAnimations.Play("RewardFloating");
        }

        /// <summary>
        /// Always recomputes the gem price and pushes it to costCheckFlow. On first use this
        /// initializes the flow with GetNextList as the purchase action. The overlay and its texts
        /// are shown only when the flag is true.
        /// </summary>
        private void UpdateNextOverlayStatus(bool isAllDefeated, float tierRefreshTimeLeft)
        {
            int newCost = CalculateNewCost(tierRefreshTimeLeft); //IEC-51

            if (!costCheckFlow.IsInitialized)
            {
                costCheckFlow.Initialize(new CostVO(new Currency(ECurrencyType.GEMS, newCost)), GetNextList, this.rectTransform());
            }
            else
            {
                costCheckFlow.UpdateCost(new CostVO(new Currency(ECurrencyType.GEMS, newCost)));
            }

            callInNextOverlay.SetActive(isAllDefeated);

            if (isAllDefeated)
            {
                callInNextWaveTxt.text = Localize.Text("fighting_pit_call_next_wave");
                string gemsIconName = CurrencyHelper.GetInlineIconName((int)ECurrencyType.GEMS);
                callInNextWavePriceTxt.text = Localize.Text("fighting_pit_dialog_call_next_wave_price", new Hashtable {{"{ICN}", "<size=80><sprite name=" + gemsIconName + "></size>"}, {"{COST}", Localize.Number(newCost)}});
            }
        }

        
        /// <summary>
        /// Sets both labels for the given tier and places the marker at the matching index. A match
        /// at index 0 leaves the marker where it is. With a start X of 40, a match at index 2 moves
        /// the marker to 40 + 336 = 376.
        /// </summary>
        private void UpdateFieldsWithTier(int tier)
        {
            stageXRewardLabelTxt.text = Localize.Text("fighting_pit_tier_" + tier + "_reward_label");
            currentTierMarkerTxt.text = Localize.Text("fighting_pit_tier_" + tier + "_label");

            for (int i = 0; i < pvpTierMarkers.Count; i++)
            {
                PvPFightingPitTierMarker t = pvpTierMarkers[i];

                if (t.TierID == tier && i > 0) // not the first one
                {
                    RectTransform trans = (RectTransform)currentTierMarker.transform;
                    trans.transform.localPosition = new Vector3(currentMarkerStartX + i * 168, trans.localPosition.y, trans.localPosition.z);
                }
            }
        }

        /// <summary>
        /// Tweens the marker's X over 2 seconds with an exponential ease-in to the index of the
        /// marker with this tier id. If no marker matches, only the slider sound plays and
        /// AfterTween never runs.
        /// </summary>
        private void AnimateToTier(int tier)
        {
            for (int i = 0; i < pvpTierMarkers.Count; i++)
            {
                PvPFightingPitTierMarker t = pvpTierMarkers[i];

                if (t.TierID == tier)
                {
                    currentTierMarker.transform.DOLocalMoveX(currentMarkerStartX + i * 168, 2).SetEase(Ease.InExpo).OnComplete(AfterTween);
                }
            }
            pvpSliderSound.Play(); // ENT - 9610
        }

        /// <summary>
        /// After the marker arrives, the labels and the reward widget are switched to currentTier.
        /// The floating animation starts once the "RewardIn" clip's length has passed.
        /// </summary>
        private void AfterTween()
        {
            rewardAnimations.Play("RewardIn");
            wooshSound.Play();
            currentTierMarkerTxt.text = Localize.Text("fighting_pit_tier_" + currentTier + "_label");
            stageXRewardLabelTxt.text = Localize.Text("fighting_pit_tier_" + currentTier + "_reward_label");
            StartCoroutine(WaitToPlayFloatingAnimation(rewardAnimations["RewardIn"].length));
            OnRewardDataChanged(pvpReward, PvpStageBalancingModel.GetPvPStageByID(currentTier));
        }

        /// <summary>
        /// Stores the chosen opponent for OnTeamSelectionPlayButtonClicked and remembers its id.
        /// The next update can then mark that entry as just defeated. Team selection opens with
        /// formation ONE and the enemy team for preview.
        /// </summary>
        private void OnStartCombat(UUID pOpponentId, string pPvpOpponentName, int pPvpOpponentLevel, List<ActorDataModel> enemies)
        {
            pvpOpponentName = pPvpOpponentName;
            pvpOpponentLevel = pPvpOpponentLevel;
            opponentId = pOpponentId;
            AccountDataModel.LastAttackedFightingPitPlayerID = pOpponentId;
            UiManager.Show(UiElementNames.TEAM_MANAGEMENT_DIALOG, new TeamManagementDialogVO(null, OnTeamSelectionPlayButtonClicked, null, enemies, pvpOpponentName, (int)EHeroesFormation.ONE, true));
        }

        /// <summary>
        /// Clears any adventure stage target, forces formation ONE, passes the opponent's name and
        /// level to the level transition, then asks the server to start the fight.
        /// </summary>
        private void OnTeamSelectionPlayButtonClicked(Currency expectedHC1Compensation)
        {
            AdventureModeModel.SetCurrentAttackStageAddress(null);
            HeroesInventoryModel.SetFormationIndex((int)EHeroesFormation.ONE);

            LevelTransitionModel.SetData(ETransitionDataType.GuestName, pvpOpponentName).SetData(ETransitionDataType.GuestLvl, pvpOpponentLevel);
            StartPvPPreServerSignal.Dispatch(opponentId);
        }

        private void StartCombatFailResponse(ErrorCodes error)
        {
            LoggerUtil.LogError(LoggerTags.SHOP, $"Start PvP combat error {error}({(int)error}) occured!"); //ENT-5516
        }

        /// <summary>
        /// The slider shows the fraction of the tier's duration still left. With 1800 seconds left
        /// of a 3600-second stage, it shows 0.5. A daily reset time of zero or less shows a pending
        /// text instead of a duration.
        /// </summary>
        private void SetTime(float time, float timeUntilReset)
        {
            nextStageSlider.value = time / PvpStageBalancingModel.GetPvPStageByID(Properties.TierID).time;
            nextStageInTimeTxt.text = Localize.Text("fighting_pit_dialog_next_stage_in", new Hashtable {{"{TIME}", LocalizeHelper.Duration(time)}});

            if (timeUntilReset > 0)
            {
                nextResetTxt.text = Localize.Text("fighting_pit_dialog_next_reset_in", new Hashtable {{"{TIME}", LocalizeHelper.Duration(timeUntilReset)}});
            }
            else
            {
                nextResetTxt.text = Localize.Text("fighting_pit_dialog_next_reset_pending");
            }
        }

        /// <summary>
        /// Purchase callback for costCheckFlow. It only requests a fresh opponent list, and the new
        /// list arrives through the update signal.
        /// </summary>
        public void GetNextList(Currency expectedHC1Compensation)
        {
            RefreshPvPOpponentsPreServerSignal.Dispatch();
        }

        /// <summary>
        /// The skip cost scales with the remaining share of the tier time and rounds up to a
        /// multiple of 10. With skipCostHC 100, a stage time of 3600 and 1000 seconds left: 100000
        /// / 36000 = 2.78, rounded up to 3, giving 30 gems. At zero seconds left the cost is 0.
        /// </summary>
        private int CalculateNewCost(float currentTime)
        {
            PvPStage pvpStage = PvpStageBalancingModel.GetPvPStageByID(currentTier);
            float baseCost = pvpStage.skipCostHC;
            float time = pvpStage.time;
            int costs = Mathf.CeilToInt((baseCost * currentTime) / (10 * time)) * 10;
            return costs;
        }

        private void InitializePotentialRewardPanel()
        {
            OnRewardDataChanged(pvpReward, PvpStageBalancingModel.GetPvPStageByID(currentTier));
        }

        /// <summary>
        /// Toggles the potential-rewards panel. It fills the widget for currentTier whenever
        /// areRewardsInitialized is false.
        /// </summary>
        public void OnRewardClicked()
        {
            if (!areRewardsInitialized)
            {
                InitializePotentialRewardPanel();
            }
            tierRewardsGameObject.SetActive(!tierRewardsGameObject.activeSelf);
        }
    }
}
