/*
 * Builds the collection map's character list. PopulateCategories walks every available actor and
 * sorts it into a section per class, or into a shared Spirit Skull or Infernals section. It then
 * orders the sections, pads sections other than Spirit Skulls that got no icons with fake ones,
 * and starts the reveal. Sections reveal one after another, because each section's
 * end-of-animation event calls PlayNextCategoryAnimation. The widget also sums total and owned
 * characters, turns owned counts into pie chart slices, and forwards achievement and entry updates
 * to every section.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.Balancing.Enums;
    using ElroRia.Hellraiser.CollectionMap.VOs;
    using ElroRia.Hellraiser.Quests.Models;
    using ElroRia.Hellraiser.UserInterfaces.Common.Components;
    using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
    using ElroRia.UserInterface.Widgets;
    using System.Collections.Generic;
    using UnityEngine;

    public class CollectionMapCharListWidget : Widget
    {
        /// <summary>
        /// Sections other than Spirit Skulls with fewer icons than this are padded up to it with
        /// fake icons.
        /// </summary>
        private const int MIN_ICONS = 1;

        [SerializeField] private RectTransform categoriesContainer;
        [SerializeField] private GameObject CategoryPrefab;
        [SerializeField] private GameObject InfernalsCategoryPrefab;
        [SerializeField] private ClassInformationSO _classInformation;

        private Dictionary<EClassType, CollectionMapCategoryWidget> _categoryDict = new Dictionary<EClassType, CollectionMapCategoryWidget>();
        private List<CollectionMapCategoryWidget> _categoryList = new List<CollectionMapCategoryWidget>();
        private CollectionMapCategoryWidget _infernalsCategory;
        private CollectionMapCategoryWidget _spiritSkullsCategory;

        CharCollectionPropertiesVO properties;

        private int totalChars;
        private int ownedChars;
        private int animationIndex;

        public void Initialize(CharCollectionPropertiesVO pProperties)
        {
            properties = pProperties;
            // The container from the properties replaces any serialized one before any section is
            // created.
            categoriesContainer = properties.CategoriesContainer;

            PopulateCategories();
        }

        private void PopulateCategories()
        {
            // With an empty collection, no sections are built and no animation starts.
            if (properties.CollectionMapVO.Collection.Count <= 0)
            {
                return;
            }

            var actorModels = properties.ActorsBalancingModel.GetAllActorVOs();
            for (int i = 0; i < actorModels.Count; i++)
            {
                var actorDataModel = actorModels[i];
                if (!actorDataModel.IsAvailable)
                {
                    continue;
                }

                CollectionMapEntryData entry = null;
                if (properties.CollectionMapVO.Collection.ContainsKey(actorDataModel.CollectorID))
                {
                    entry = properties.CollectionMapVO.Collection[actorDataModel.CollectorID];
                }

                CollectionMapCategoryWidget widget = GetCategoryForActor(actorDataModel);

                // The star value handed to the icon comes from the actor's last star level, looked
                // up by collector ID.
                var value = actorDataModel.Stars;
                if (properties.ActorsBalancingModel != null)
                {
                    value = properties.ActorsBalancingModel.GetActorVOLastStarLevelByCollectorID(actorDataModel.CollectorID).Stars;
                }

                widget.AddActor(actorDataModel, entry, properties.onClickCallback, value);
                totalChars++;
            }

            // _categoryList is filled only by SortCategories, so the counting and padding loop
            // below must come after it.
            SortCategories();

            for (int i = 0; i < _categoryList.Count; i++)
            {
                CollectionMapCategoryWidget category = _categoryList[i];
                category.Sort();
                ownedChars += category.GetOwned();
                if (category.GetTotal() < MIN_ICONS && category != _spiritSkullsCategory)
                {
                    CreateFakeIcons(category);
                }
            }

            PlayNextCategoryAnimation();
        }

        public void CreateFakeIcons(CollectionMapCategoryWidget pCategory)
        {
            // A section with 0 icons gets 1 fake; the fake's index is 9999 - i, so the first is
            // keyed '9999' and a second would be '9998'.
            int difference = MIN_ICONS - pCategory.GetTotal();
            for (int i = 0; i < difference; i++)
            {
                CollectionMapCharacterIconWidget fake = pCategory.AddFakeActor(properties.onClickCallback, 9999-i);
                fake.SetFake();
                totalChars++;
            }
        }

        private CollectionMapCategoryWidget GetCategoryForActor(ActorDataModel actorDataModel)
        {
            // Normal actors share one section per class type, created on first use; Spirit Skull
            // actors share one section and Infernals actors share another. Any other category gets
            // null.
            switch (actorDataModel.Category)
            {
                case ECategoryType.Normal:
                    EClassType classType = actorDataModel.ClassType;
                    if (!_categoryDict.ContainsKey(classType))
                    {
                        CollectionMapCategoryWidget categoryWidget = CreateCategory();
                        categoryWidget.Initialize(_classInformation.GetClassIcon(classType), _classInformation.GetClassName(classType), _classInformation.GetColor(classType));
                        _categoryDict.Add(classType, categoryWidget);
                    }
                    return _categoryDict[actorDataModel.ClassType];
                case ECategoryType.SpiritSkull:
                    if (_spiritSkullsCategory == null)
                    {
                        _spiritSkullsCategory = CreateCategory();
                        _spiritSkullsCategory.Initialize(_classInformation.SpiritSkullsInfo.Icon, _classInformation.SpiritSkullsInfo.Name, _classInformation.SpiritSkullsInfo.Color);
                    }
                    return _spiritSkullsCategory;
                case ECategoryType.Infernals:
                    if (_infernalsCategory == null)
                    {
                        _infernalsCategory = CreateCategory(true);
                        _infernalsCategory.Initialize(_classInformation.InfenalsInfo.Icon, _classInformation.InfenalsInfo.Name, _classInformation.InfenalsInfo.Color, true);
                    }
                    
                    return _infernalsCategory;
            }
            return null;
        }

        private CollectionMapCategoryWidget CreateCategory(bool isInfernals = false)
        {
            GameObject go;
            if (isInfernals)
            {
                go = Instantiate(InfernalsCategoryPrefab);
            }
            else
            {
                go = Instantiate(CategoryPrefab);
            }
            // SetParent keeps the world transform by default, which can leave the local scale
            // changed, so the scale is reset to one.
            go.transform.SetParent(categoriesContainer);
            go.transform.localScale = Vector3.one;
            CollectionMapCategoryWidget categoryWidget = go.GetComponent<CollectionMapCategoryWidget>();
            // Subscribing here chains the reveal: when this section finishes, the next one in
            // _categoryList starts.
            categoryWidget.OnAnimationEnded += PlayNextCategoryAnimation;
            // Achievements are set before any AddActor call, so new icons get their completed
            // achievements and XP.
            categoryWidget.SetAchievements(properties.completedAchievements);
            return categoryWidget;
        }

        /// <summary>
        /// Starts the section at animationIndex and advances the index; once every section has
        /// started, further calls do nothing.
        /// </summary>
        public void PlayNextCategoryAnimation()
        {
            if (animationIndex < _categoryList.Count)
            {
                _categoryList[animationIndex].StartAnimation();
                animationIndex++;
            }
        }

        public List<PieChartPiece> GetPieChartInformation()
        {
            List<PieChartPiece> pieChartPieces = new List<PieChartPiece>();
            for (int i = 0; i < _categoryList.Count; i++)
            {
                CollectionMapCategoryWidget category = _categoryList[i];
                if (category.GetOwned() == 0)
                {
                    continue;
                }

                PieChartPiece piece = new PieChartPiece();
                piece.color = category.GetColor();
                // Each slice is the section's share of all owned characters; for example, 3 of 12
                // owned gives 0.25. Sections with none owned are skipped, so the slices sum to 1.
                piece.percentage = (float)category.GetOwned() / ownedChars;
                pieChartPieces.Add(piece);
            }
            return pieChartPieces;
        }

        public int GetTotal()
        {
            return totalChars;
        }

        public int GetOwned()
        {
            return ownedChars;
        }

        private void SortCategories()
        {
            // Checks underlying values from 1 up to the number of names minus one, skipping 0, so
            // class sections follow enum value order. For example, an enum with 5 names checks
            // values 1 to 4.
            for (int i = 1; i < System.Enum.GetNames(typeof(EClassType)).Length; i++)
            {
                EClassType eClassType = (EClassType)i;
                if(_categoryDict.ContainsKey(eClassType))
                {
                    _categoryDict[eClassType].transform.SetAsLastSibling();
                    _categoryList.Add(_categoryDict[eClassType]);
                }
            }

            if (_infernalsCategory != null)
            {
                // Infernals go first, both in the hierarchy and in _categoryList, and Spirit
                // Skulls go last, so the reveal runs Infernals, then the class sections, then
                // Spirit Skulls.
                _infernalsCategory.transform.SetAsFirstSibling();
                _categoryList.Insert(0, _infernalsCategory);
            }

            if (_spiritSkullsCategory != null)
            {
                _spiritSkullsCategory.transform.SetAsLastSibling();
                _categoryList.Add(_spiritSkullsCategory);
            }
        }

        /// <summary>
        /// Forwards the new achievements to every section, which refreshes each real icon's list
        /// and XP.
        /// </summary>
        public void UpdateAchievements(List<ActiveQuestVO> completedAchievements)
        {
            for (int i = 0; i < _categoryList.Count; i++)
            {
                CollectionMapCategoryWidget category = _categoryList[i];
                category.UpdateAchievements(completedAchievements);
            }
        }

        /// <summary>
        /// Forwards changed entries to every section; each section applies only the entries that
        /// match its real icons.
        /// </summary>
        public void UpdadeEntries(List<Net.Generated.CollectionMapCommon.CollectionMapEntry> changedEntries)
        {
            for (int i = 0; i < _categoryList.Count; i++)
            {
                CollectionMapCategoryWidget category = _categoryList[i];
                category.UpdateEntries(changedEntries);
            }
        }
    }
}
