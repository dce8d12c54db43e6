/*
 * Builds and animates one category section of the collection map. AddActor and AddFakeActor create
 * character icons under the hero list and count total and owned entries for the 'owned/total'
 * label; they also queue the icons hidden, ready to be revealed. The owner calls Sort and then
 * StartAnimation, after which Update shows one queued icon per frame and raises OnAnimationEnded
 * when done. Achievements set before AddActor become per-icon completed lists with summed XP.
 * iconsDict maps a collector ID, or a numeric string for fake icons, to the icon that owns it; the
 * update methods use it to skip fakes.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using DG.Tweening;
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.Balancing.Enums;
    using ElroRia.Hellraiser.BalancingData.Models;
    using ElroRia.Hellraiser.BalancingData.Models.Generated;
    using ElroRia.Hellraiser.CollectionMap.VOs;
    using ElroRia.Hellraiser.Common.DataProviders;
    using ElroRia.Hellraiser.Common.Factories;
    using ElroRia.Hellraiser.Helpers.Utils;
    using ElroRia.Hellraiser.Quests.Models;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
    using ElroRia.UserInterface.Widgets;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;
    using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;

    public class CollectionMapCategoryWidget : UIListEntry
    {
        [SerializeField] private Transform _heroListGameObject;
        [SerializeField] private Image _classIcon;
        [SerializeField] private TextMeshProUGUI _className;
        [SerializeField] private Image _frameImage1;
        [SerializeField] private Image _frameImage2;
        [SerializeField] private TextMeshProUGUI _completedText;
        [SerializeField] private ClassInformationSO classInformation;
        [SerializeField] public float IconTweenTime = 0.1f;

        public Action OnAnimationEnded;

        private List<DG.Tweening.Tweener> allTweens = new List<DG.Tweening.Tweener>();
        /// <summary>
        /// Keyed by CollectorID for real icons and by the index string for fake ones. It also stops
        /// the same collector ID from being added twice.
        /// </summary>
        private Dictionary<string, CollectionMapCharacterIconWidget> iconsDict = new Dictionary<string, CollectionMapCharacterIconWidget>();
        /// <summary>
        /// Icons waiting for the reveal animation; Sort and both update methods walk this list. An
        /// icon is added here only when IconTweenTime is above zero.
        /// </summary>
        private List<CollectionMapCharacterIconWidget> charIconsList = new List<CollectionMapCharacterIconWidget>();
        private List<ActiveQuestVO> _completedAchievements;

        private Color myColor;
        private bool animateIcons;
        private int animationIndex;
        private int total;
        private int owned;

        private bool isInfernals;
        /// <summary>
        /// Class types already shown in the infernals section, so that fake infernal icons can pick
        /// class icons not yet in use.
        /// </summary>
        private List<EClassType> usedInfernalsClassType = new List<EClassType>();


        public void Initialize(Sprite pIcon, string pName, Color pColor, bool pIsInfernals = false)
        {
            myColor = pColor;
            _className.text = pName;
            isInfernals = pIsInfernals;
            if (_classIcon != null)
            {
                _classIcon.sprite = pIcon;
            }

            // Infernal sections keep the frame colors set on their prefab; other sections take the
            // class color.
            if (!isInfernals)
            {
                _frameImage1.color = pColor;
                _frameImage2.color = pColor;
            }

            _completedText.text = "0/0";
        }

        public void OnPressHeader()
        {
            _heroListGameObject.gameObject.SetActive(!_heroListGameObject.gameObject.activeSelf);
        }

        public void AddActor(ActorDataModel actorDataModel, CollectionMapEntryData entry, Action<ActorDataModel, CollectionMapCharacterIconWidget> onClickCallback, int pStars)
        {
            // A duplicate collector ID is ignored entirely: it adds no count and no icon.
            if (iconsDict.ContainsKey(actorDataModel.CollectorID))
            {
                return;
            }
            total++;
            // Only the three owned states count toward owned; for example, 3 owned out of 7 added
            // shows '3/7'.
            if (entry.State == CollectionMapEntryState.OWNED_AND_COMPLETED || entry.State == CollectionMapEntryState.OWNED || entry.State == CollectionMapEntryState.OWNED_AND_PARTLY_COMPLETED)
            {
                owned++;
            }
            _completedText.text = owned + "/" + total;
            CollectionMapCharacterIconWidget icon = Things.Get<IconFactory>().CreateCollectioMapIcon(actorDataModel, _heroListGameObject.rectTransform(), onClickCallback);
            iconsDict.Add(actorDataModel.CollectorID, icon);
            icon.SetCollectionMapState(entry.State, entry.IsNew, pStars);

            List<ActiveQuestVO> completedAchievements = GetActorCompletedAchievements(actorDataModel.CollectorID);
            int xp = GetActorCompletedAchievementsXP(completedAchievements);
            icon.SetCompletedAchievements(completedAchievements, xp);

            // With a positive tween time, the icon starts hidden and waits for Update to reveal
            // it. Otherwise it stays visible and is never queued for sorting or updates.
            if (IconTweenTime > 0f)
            {
                icon.gameObject.SetActive(false);
                charIconsList.Add(icon);
            }

            usedInfernalsClassType.Add(actorDataModel.ClassType);
        }

        public CollectionMapCharacterIconWidget AddFakeActor(Action<ActorDataModel, CollectionMapCharacterIconWidget> onClickCallback, int index)
        {
            // A fake icon reuses the first queued icon's actor data and is keyed by the given
            // index. It is shown as locked, with a star argument of 6.
            ActorDataModel actorDataModel = charIconsList[0].MyActorDataModel;
            total++;
            _completedText.text = owned + "/" + total;
            CollectionMapCharacterIconWidget icon = Things.Get<IconFactory>().CreateCollectioMapIcon(actorDataModel, _heroListGameObject.rectTransform(), onClickCallback);
            iconsDict.Add(index.ToString(), icon);
            icon.SetCollectionMapState(CollectionMapEntryState.LOCKED, false, 6);

            if (isInfernals)
            {
                icon.SetFakeClassIcon(GetNextClassIcon(actorDataModel.ClassType));
            }

            if (IconTweenTime > 0f)
            {
                icon.gameObject.SetActive(false);
                charIconsList.Add(icon);
            }
            return icon;
        }

        /// <summary>
        /// When the class is already used, this picks the last enum value in Enum.GetValues order
        /// that is neither Invalid nor used, and falls back to Universal if none is free. For
        /// example, with values Invalid, A, B, C, D and with A and B used, it picks D. The chosen
        /// class is recorded so the next fake gets a different one.
        /// </summary>
        private Sprite GetNextClassIcon(EClassType classType)
        {
            EClassType tmpClassType = classType;
            if (usedInfernalsClassType.Contains(classType))
            {
                Array values = Enum.GetValues(typeof(EClassType));
                foreach (EClassType value in values)
                {
                    if (value != EClassType.Invalid && !usedInfernalsClassType.Contains(value))
                    {
                        classType = value;
                    }
                }

                if (tmpClassType == classType)
                {
                    classType = EClassType.Universal;
                }
            }
            usedInfernalsClassType.Add(classType);
            return classInformation.GetClassIcon(classType);
        }

        public void StartAnimation()
        {
            animateIcons = true;
        }

        /// <summary>
        /// Reveals one queued icon per Update call; after the last one it raises OnAnimationEnded
        /// once and stops. With nothing queued, the event fires on the first Update after
        /// StartAnimation.
        /// </summary>
        private void Update()
        {
            if (!animateIcons)
            {
                return;
            }

            if (animationIndex < charIconsList.Count)
            {
                GameObject go = charIconsList[animationIndex].gameObject;
                animationIndex++;
                go.SetActive(true);
            }
            else
            {
                OnAnimationEnded?.Invoke();
                animateIcons = false;
            }
        }

        public int GetTotal()
        {
            return total;
        }

        public int GetOwned()
        {
            return owned;
        }

        public Color GetColor()
        {
            return myColor;
        }

        public void Sort()
        {
            // Calling SetAsLastSibling in sorted order rebuilds the hierarchy order, so the layout
            // shows icons by ascending stars.
            charIconsList.Sort(SortByStarLevel);

            for (int i = 0; i < charIconsList.Count; i++)
            {
                CollectionMapCharacterIconWidget icon = charIconsList[i];
                icon.transform.SetAsLastSibling();
            }
        }

        /// <summary>
        /// Orders by ascending Stars, and on equal stars by the numeric value of CollectorID; an ID
        /// that does not parse counts as 0. For example, two 3-star icons with IDs '12' and '5'
        /// give 12 - 5 = 7, so '5' comes first.
        /// </summary>
        private int SortByStarLevel(CollectionMapCharacterIconWidget item1, CollectionMapCharacterIconWidget item2)
        {
            if (item1.Stars == item2.Stars)
            {
                int.TryParse(item1.MyActorDataModel.CollectorID, out var id1);
                int.TryParse(item2.MyActorDataModel.CollectorID, out var id2);
                return id1 - id2;
            }
            return item1.Stars - item2.Stars;
        }

        void OnDestroy()
        {
            for (int i = 0; i < allTweens.Count; i++)
            {
                DG.Tweening.Tweener twe = allTweens[i];
                if (twe != null)
                {
                    // Passing false kills each tween without jumping it to its end state.
                    twe.Kill(false);
                }
            }
        }

        /// <summary>
        /// Must be called before AddActor, because AddActor reads this list to fill each new icon's
        /// achievements; CreateCategory in the list widget does this.
        /// </summary>
        public void SetAchievements(List<ActiveQuestVO> pCompletedAchievements)
        {
            _completedAchievements = pCompletedAchievements;
        }

        public void UpdateAchievements(List<ActiveQuestVO> pCompletedAchievements)
        {
            _completedAchievements = pCompletedAchievements;
            for (int i = 0; i < charIconsList.Count; i++)
            {
                CollectionMapCharacterIconWidget iconWidget = charIconsList[i];
                string collectorsId = iconWidget.MyActorDataModel.CollectorID;
                // Skips fake icons: they reuse a real actor's CollectorID, but the dictionary maps
                // that ID to the real icon, so the owner check fails.
                if (!iconsDict.TryGetValue(collectorsId, out CollectionMapCharacterIconWidget ownerIcon) || ownerIcon != iconWidget)
                {
                    continue;
                }
                List<ActiveQuestVO> completedAchievements = GetActorCompletedAchievements(collectorsId);
                int xp = GetActorCompletedAchievementsXP(completedAchievements);
                iconWidget.SetCompletedAchievements(completedAchievements, xp);
            }
        }

        /// <summary>
        /// Matches each achievement to an actor by the collector ID parsed from its quest Id.
        /// Returns null, not an empty list, when there are no achievements or none match.
        /// </summary>
        private List<ActiveQuestVO> GetActorCompletedAchievements(string pCollectorsID)
        {
            if (_completedAchievements == null)
            {
                return null;
            }
            List<ActiveQuestVO> completedActorAchievements = null;
            for (int i = 0; i < _completedAchievements.Count; i++)
            {
                ActiveQuestVO active = _completedAchievements[i];
                var collectorID = AchievementsParserHelper.ParseCollectordId(active.Id);

                if (collectorID == pCollectorsID)
                {
                    if (completedActorAchievements == null)
                    {
                        completedActorAchievements = new List<ActiveQuestVO>();
                    }
                    completedActorAchievements.Add(active);
                }
            }
            return completedActorAchievements;
        }

        /// <summary>
        /// Adds up the range Value of every loot gacha container named in each achievement's
        /// pipe-separated LootGachaIds; null input gives 0.
        /// </summary>
        private int GetActorCompletedAchievementsXP(List<ActiveQuestVO> actorsCompletedAchievements)
        {
            if (actorsCompletedAchievements == null)
            {
                return 0;
            }
            LootGatchaBalancingModel lootGatchaBalancingModel = Things.Get<LootGatchaBalancingModel>();
            int xp = 0;
            for (int i = 0; i < actorsCompletedAchievements.Count; i++)
            {
                ActiveQuestVO active = actorsCompletedAchievements[i];
                List<BalancingLootGachaContainer> lootGachaContainers = lootGatchaBalancingModel.GetAllPossibleLootGatchaContainersByPipeSeperatedLootGachaIDs(active.LootGachaIds);
                for (int j = 0; j < lootGachaContainers.Count; j++)
                {
                    BalancingLootGachaContainer lootGachaContainer = lootGachaContainers[j];
                    var range = lootGatchaBalancingModel.FindValuesRange(lootGachaContainer.LootGachaContainerElement);
                    xp += range.Value;
                }
            }
            return xp;
        }

        public void UpdateEntries(List<CollectionMapEntry> changedEntries)
        {
            for (int i = 0; i < charIconsList.Count; i++)
            {
                CollectionMapCharacterIconWidget iconWidget = charIconsList[i];
                string collectorsId = iconWidget.MyActorDataModel.CollectorID;
                if (!iconsDict.TryGetValue(collectorsId, out CollectionMapCharacterIconWidget ownerIcon) || ownerIcon != iconWidget)
                {
                    continue;
                }
                for (int j = 0; j < changedEntries.Count; j++)
                {
                    CollectionMapEntry changedEntry = changedEntries[j];
                    // Every matching changed entry is applied in order, so with duplicates the
                    // last one decides the icon's state. Icons without a match keep their state.
                    if (changedEntry.collectorsId == collectorsId)
                    {
                        iconWidget.SetCollectionMapState(changedEntry.state, changedEntry.isNew);
                    }
                }
            }
        }
    }
}
