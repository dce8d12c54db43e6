/*
 * Shows a popup for one collection-map character with three tabbed widgets (details, achievements,
 * lore) and arrow buttons that cycle through the player's visible collectors. Initialize
 * subscribes to server and quest callbacks, builds the ordered collector list, fills the
 * achievement and lore tabs right away, and requests the collector's info from the server. The
 * details tab and header title are filled only when the success callback arrives. Navigating
 * changes currentCollectorID, refreshes achievements and lore locally and sends a new request.
 * Collectors that were new are gathered while the popup is open and reported to the server in one
 * message on Close.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using Actors.Common.Controllers;
    using Actors.Common.Factories;
    using Balancing.Enums;
    using BalancingData.Models;
    using Callbacks;
    using CollectionMap.Commands;
    using CollectionMap.Models;
    using CollectionMap.VOs;
    using Common;
    using Common.Components.TabbedContent;
    using Common.Enums.Generated;
    using Common.Helper;
    using global::Core.Localization;
    using Dialogs.ErrorDialog;
    using FileLoading.Models.AssetBundles;
    using Helpers.Utils;
    using Net.Generated;
    using RockyCore.ProtobufNet.Commands;
    using RockyCore.UserInterfaces.VOs;
    using RockyCore.UserInterfaces.Views;
    using strange.extensions.injector.api;
    using System.Collections.Generic;
    using UnityEngine;
    using Widgets;
    using System;
    using Quests.Models;

    public class CharacterAchievementsDetailPopup : AViewController<CharacterAchievementsDetailPopupVO>
    {
        [Inject]
        public ActorsBalancingModel ActorsBalancingModel { get; set; }

        [Inject]
        public ActorFactory ActorFactory { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject]
        public CollectionMapModel CollectionMapModel { get; set; }

        [Inject]
        public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

        [Inject]
        public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }

        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        private ElroRia.UserInterface.Widgets.UIButton nextCharacterButton;
        private ElroRia.UserInterface.Widgets.UIButton prevCharacterButton;

        private Common.HeaderWidget headerWidget;
        private CharacterDetailsWidget characterDetailsWidget;
        private CharacterAchievementsWidget characterAchievementsWidget;
        private CharacterLoreWidget characterLoreWidget;

        /// <summary>
        /// Position of currentCollectorID in allVisibleCollectorIDs; it is -1 when the opening
        /// collector is not in the list, and the next click then lands on index 0.
        /// </summary>
        private int scrollIndex = 0;
        /// <summary>
        /// Collector IDs marked seen while the popup is open; because it is a set, repeated visits
        /// to one collector add it once, and the whole set is sent on Close.
        /// </summary>
        private HashSet<string> seenCollectionIds = new HashSet<string>();
        private string currentCollectorID;
        private List<string> allVisibleCollectorIDs = new List<string>();
        /// <summary>
        /// Star level asked for by the opener; it is used for the first details refresh only and
        /// then reset to -1.
        /// </summary>
        private int starsToOpen = -1;

        public override void Initialize()
        {
            // Listeners are added before the info request at the end of this method is dispatched.
            CollectionMapCallbacks.GetCollectorsIDInfoSuccessCallback.AddListener(OnCollectorsIDInfoSuccess);
            CollectionMapCallbacks.GetCollectorsIDInfoFailCallback.AddListener(OnCollectorsIDInfoFail);

            headerWidget = GetWidgetInstance<Common.HeaderWidget>();
            headerWidget.Initialize(string.Empty, Close);

            InitializeArrowButtons();

            ActiveQuestManager.onAchievementFinished.AddListener(OnAchievementFinished);
            ActiveQuestManager.onAchievementCompleted.AddListener(OnAchievementCompleted);

            characterDetailsWidget = GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<CharacterDetailsWidget>();
            characterDetailsWidget.Initialize(ActorsBalancingModel, AssetBundleModel, ActorFactory, GeneralCallbacks, UiManager.RenderCameraComponent);

            characterAchievementsWidget = GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<CharacterAchievementsWidget>();
            List<object> dataList = new List<object>();
            // Unfinished achievements of the opening collector, sorted by progress and reward, are
            // copied into a List<object> because the widget's Initialize takes untyped data.
            List<ActiveQuestVO> unfinishedAchievements = ActiveQuestManager.GetCurrentAchievements(Properties.CollectorID);
            unfinishedAchievements.Sort(AchievementsSortingHelper.ByProgressAndRewardAmount);
            for (int i = 0; i < unfinishedAchievements.Count; i++)
            {
                dataList.Add(unfinishedAchievements[i]);
            }
            characterAchievementsWidget.Initialize(dataList, LootGatchaBalancingModel, ActorsBalancingModel, OnCollectClick);

            starsToOpen = Properties.starsToOpen;
            currentCollectorID = Properties.CollectorID;
            // The list must be built before the IndexOf below; the opening collector is found in
            // it only if it passes the filters in SetMyVisibleCollectionList.
            SetMyVisibleCollectionList();
            scrollIndex = allVisibleCollectorIDs.IndexOf(Properties.CollectorID);

            characterLoreWidget = GetWidgetInstance<TabbedContentWidgetController>().GetWidgetInstance<CharacterLoreWidget>();
            // The collection dictionary is indexed directly, so the collector ID must be a key or
            // a KeyNotFoundException is thrown.
            characterLoreWidget.Initialize(currentCollectorID, CollectionMapModel.MyCollectionVO.Collection[currentCollectorID].State);

            // The details tab stays unfilled until the reply reaches OnCollectorsIDInfoSuccess.
            SendProtoNetMessageSignal.Dispatch(GetCollectorsIDInfoServerCommand.CreateRequest(currentCollectorID));
        }

        protected override void OnDestroy()
        {
            // Removes the same listeners as Close, so they are also dropped when the object is
            // destroyed without Close being called.
            ActiveQuestManager.onAchievementFinished.RemoveListener(OnAchievementFinished);
            ActiveQuestManager.onAchievementCompleted.RemoveListener(OnAchievementCompleted);

            CollectionMapCallbacks.GetCollectorsIDInfoSuccessCallback.RemoveListener(OnCollectorsIDInfoSuccess);
            CollectionMapCallbacks.GetCollectorsIDInfoFailCallback.RemoveListener(OnCollectorsIDInfoFail);
            base.OnDestroy();
        }

        private void InitializeArrowButtons()
        {
            nextCharacterButton = GetButtonByContainerName("NextButton");
            prevCharacterButton = GetButtonByContainerName("PreviousButton");

            // When opened from the character management dialog, the arrows are hidden and get no
            // click listeners, so only the given collector can be shown.
            if (Properties.OpenFrom == UiElementNames.CHARACTER_MANAGEMENT_DIALOG)
            {
                nextCharacterButton.gameObject.SetActive(false);
                prevCharacterButton.gameObject.SetActive(false);
            }
            else
            {
                nextCharacterButton.onClick.AddListener(OnNextCharacterClick);
                prevCharacterButton.onClick.AddListener(OnPrevCharacterClick);
            }
        }

        public override void Close()
        {
            nextCharacterButton.onClick.RemoveListener(OnNextCharacterClick);
            prevCharacterButton.onClick.RemoveListener(OnPrevCharacterClick);

            CollectionMapCallbacks.GetCollectorsIDInfoSuccessCallback.RemoveListener(OnCollectorsIDInfoSuccess);
            CollectionMapCallbacks.GetCollectorsIDInfoFailCallback.RemoveListener(OnCollectorsIDInfoFail);
            ActiveQuestManager.onAchievementFinished.RemoveListener(OnAchievementFinished);
            ActiveQuestManager.onAchievementCompleted.RemoveListener(OnAchievementCompleted);

            // The seen message is sent only when at least one shown collector was new.
            if (seenCollectionIds.Count > 0)
            {
                SendProtoNetMessageSignal.Dispatch(CollectionMapEntrySeenServerCommand.CreateRequest(seenCollectionIds));
            }
            base.Close();
        }

        /// <summary>
        /// Server reply for currentCollectorID. Completed stars must be set before SetStars, which
        /// hands them to the stats widget. The collector must also be set before SetStars, because
        /// it loads the actor list that SetStars searches. starsToOpen is then reset so that later
        /// navigation shows the default star level.
        /// </summary>
        private void OnCollectorsIDInfoSuccess(List<int> completedStars)
        {
            characterDetailsWidget.SetCompletedStars(completedStars);
            characterDetailsWidget.SetCollectionID(currentCollectorID);
            characterDetailsWidget.SetStars(starsToOpen);
            starsToOpen = -1;

            MarkasSeenIfNew();
            SetHeaderTitle();
        }

        private void SetHeaderTitle()
        {
            // The header shows an inline sprite for the actor's class at size 100 followed by the
            // actor name, both taken from the last star level's data.
            ActorDataModel actorVO = ActorsBalancingModel.GetActorVOLastStarLevelByCollectorID(currentCollectorID);
            string title = "<size=100><sprite name=" + ClassInformationSO.GetInLineName(actorVO.ClassType) + "></size>" + actorVO.Name;
            GetWidgetInstance<Common.HeaderWidget>().UpdateTitle(title);
        }

        private void OnCollectorsIDInfoFail(ErrorCodes error)
        {
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }

        private void OnNextCharacterClick()
        {
            // Wraps to the start: with 3 IDs and scrollIndex 2, the click gives 3, which is reset
            // to 0.
            scrollIndex++;
            if (scrollIndex >= allVisibleCollectorIDs.Count)
            {
                scrollIndex = 0;
            }
            currentCollectorID = allVisibleCollectorIDs[scrollIndex];
            UpdateAchievements();
            UpdateLore();
            // The details tab and title keep showing the previous collector until this request's
            // reply arrives.
            SendProtoNetMessageSignal.Dispatch(GetCollectorsIDInfoServerCommand.CreateRequest(currentCollectorID));
        }

        private void OnPrevCharacterClick()
        {
            // Wraps to the end: from 0 it becomes -1 and then Count - 1, which is 2 with 3 IDs.
            // From an initial -1 it becomes -2 and is also set to Count - 1.
            scrollIndex--;
            if (scrollIndex < 0)
            {
                scrollIndex = allVisibleCollectorIDs.Count - 1;
            }
            currentCollectorID = allVisibleCollectorIDs[scrollIndex];
            UpdateAchievements();
            UpdateLore();
            SendProtoNetMessageSignal.Dispatch(GetCollectorsIDInfoServerCommand.CreateRequest(currentCollectorID));
        }

        private void OnCollectClick(ActiveQuestVO questVO, Vector3 position)
        {
            // The click position is stored in PlayerXPPopup's static ClickPosition before
            // FinishQuest runs, so it is already set when the quest is finished.
            PlayerXPPopup.ClickPosition = position;
            ActiveQuestManager.FinishQuest(questVO);
        }

        /// <summary>
        /// Builds allVisibleCollectorIDs in display order: Infernals first, then other actors
        /// grouped by class, then SpiritSkull actors, each group sorted with CollectionMapSort. An
        /// actor is kept only if it is available, present in the player's collection, not in
        /// UNLOCKED state, and at the collector's last star level, so lower star variants of the
        /// same collector are dropped.
        /// </summary>
        private void SetMyVisibleCollectionList()
        {
            Dictionary<string, CollectionMapEntryData> collection = CollectionMapModel.MyCollectionVO.Collection;

            List<ActorDataModel> actorDataModelList = ActorsBalancingModel.GetAllActorVOs();
            Dictionary<EClassType, List<ActorDataModel>> allActorsByClassType = new Dictionary<EClassType, List<ActorDataModel>>();
            List<ActorDataModel> allNightmares = new List<ActorDataModel>();
            List<ActorDataModel> allSSActors = new List<ActorDataModel>();

            for (int i = 0; i < actorDataModelList.Count; i++)
            {
                ActorDataModel processedModel = actorDataModelList[i];
                if (!processedModel.IsAvailable)
                {
                    continue;
                }

                if (!collection.ContainsKey(processedModel.CollectorID))
                {
                    continue;
                }
                if (collection[processedModel.CollectorID].State == Net.Generated.CollectionMapCommon.CollectionMapEntryState.UNLOCKED)
                {
                    continue;
                }

                // Example: if the collector's last star level has 5 stars, models with 1 to 4
                // stars are skipped and the 5-star model is kept.
                int maxStars = ActorsBalancingModel.GetActorVOLastStarLevelByCollectorID(processedModel.CollectorID).Stars;
                if (processedModel.Stars < maxStars)
                {
                    continue;
                }

                if (processedModel.Category == ECategoryType.Infernals)
                {
                    allNightmares.Add(processedModel);
                }
                else if (processedModel.Category == ECategoryType.SpiritSkull)
                {
                    allSSActors.Add(processedModel);
                }
                else
                {
                    EClassType classtype = processedModel.ClassType;
                    if (!allActorsByClassType.ContainsKey(classtype))
                    {
                        allActorsByClassType.Add(classtype, new List<ActorDataModel>());
                    }
                    allActorsByClassType[classtype].Add(processedModel);
                }
            }
            allNightmares.Sort(ActorSortingHelpers.CollectionMapSort);
            allSSActors.Sort(ActorSortingHelpers.CollectionMapSort);

            foreach (List<ActorDataModel> actorsByClass in allActorsByClassType.Values)
            {
                actorsByClass.Sort(ActorSortingHelpers.CollectionMapSort);
            }

            for (int i = 0; i < allNightmares.Count; i++)
            {
                ActorDataModel processedModel = allNightmares[i];
                allVisibleCollectorIDs.Add(processedModel.CollectorID);
            }

            // Walks EClassType by integer value from 1 to the number of names minus one, so class
            // groups follow numeric enum order and a group keyed by value 0 is never added.
            for (int i = 1; i < Enum.GetNames(typeof(EClassType)).Length; i++)
            {
                EClassType types = (EClassType)i;
                if (allActorsByClassType.ContainsKey(types))
                {
                    List<ActorDataModel> currentClassModelList = allActorsByClassType[types];
                    for (int j = 0; j < currentClassModelList.Count; j++)
                    {
                        ActorDataModel processedModel = currentClassModelList[j];
                        allVisibleCollectorIDs.Add(processedModel.CollectorID);
                    }
                }
            }

            for (int i = 0; i < allSSActors.Count; i++)
            {
                ActorDataModel processedModel = allSSActors[i];
                allVisibleCollectorIDs.Add(processedModel.CollectorID);
            }
        }

        private void MarkasSeenIfNew()
        {
            // Only collectors flagged IsNew are recorded. The seen callback is dispatched at once,
            // while the server message waits until Close.
            if (CollectionMapModel.MyCollectionVO.Collection.ContainsKey(currentCollectorID) && CollectionMapModel.MyCollectionVO.Collection[currentCollectorID].IsNew)
            {
                seenCollectionIds.Add(currentCollectorID);
                CollectionMapCallbacks.SeenCharacterCallback.Dispatch(currentCollectorID);
            }
        }


        private void OnAchievementFinished(string achievementId)
        {
            // The widget removes the finished entry after a delay, while UpdateAchievements
            // rebuilds the list right away from the manager's current achievements for
            // currentCollectorID.
            characterAchievementsWidget.RemoveAchievement(achievementId);
            UpdateAchievements();
        }

        private void OnAchievementCompleted(ActiveQuestVO achievementVO)
        {
            // Refreshes a single entry's data in place without rebuilding the list.
            characterAchievementsWidget.UpdateAchievement(achievementVO);
        }

        private void UpdateAchievements()
        {
            // Same build as in Initialize but for currentCollectorID, and it replaces every entry
            // in the scroll view.
            List<object> dataList = new List<object>();
            List<ActiveQuestVO> unfinishedAchievements = ActiveQuestManager.GetCurrentAchievements(currentCollectorID);
            unfinishedAchievements.Sort(AchievementsSortingHelper.ByProgressAndRewardAmount);
            for (int i = 0; i < unfinishedAchievements.Count; i++)
            {
                dataList.Add(unfinishedAchievements[i]);
            }
            characterAchievementsWidget.UpdateAchievements(dataList);
        }

        private void UpdateLore()
        {
            // Indexes the collection directly, so the collector must be a key; IDs from
            // allVisibleCollectorIDs passed the ContainsKey check when the list was built.
            characterLoreWidget.UpdateLore(currentCollectorID, CollectionMapModel.MyCollectionVO.Collection[currentCollectorID].State);
        }
    }
}
