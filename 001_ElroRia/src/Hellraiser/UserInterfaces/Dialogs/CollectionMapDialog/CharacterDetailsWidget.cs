/*
 * Shows one collector's 3D preview, stats and star selector. The owner must call SetCompletedStars
 * and SetCollectionID before SetStars. SetStars picks the actor model for a star count from the
 * cached list and pushes it to all three sub-widgets. The star selector calls SetStars back when
 * the player picks another level.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using Actors.Common.Controllers;
    using Actors.Common.Factories;
    using BalancingData.Models;
    using Callbacks;
    using Common.Components;
    using Common.Components.TabbedContent;
    using FileLoading.Models.AssetBundles;
    using System.Collections.Generic;
    using Dialogs.Utils;
    using UserInterfaces.Widgets.CharacterRelatedWidgets;

    public class CharacterDetailsWidget : TabbedContentWidget
    {
        private CharacterPreviewWidget charPreviewWidget;
        private CharacterStatsWidget characterStatsWidget;
        private CharacterStarsWidget characterStarsWidget;

        private ActorsBalancingModel actorBalancingModel;
        private ActorFactory actorFactory;
        private AssetBundleModel assetBundleModel;
        private GeneralCallbacks generalCallbacks;

        private List<int> _completedStarList;

        private List<ActorDataModel> actorVOList;

        private int _currentStars;
        private string _currentCollectorID;

        public void Initialize(ActorsBalancingModel pActorBalancingModel, AssetBundleModel pAssetBundleModel, ActorFactory pActorFactory, GeneralCallbacks pGeneralCallbacks, UIRenderTargetCamera pUIRenderTargetCamera)
        {
            actorBalancingModel = pActorBalancingModel;
            assetBundleModel = pAssetBundleModel;
            actorFactory = pActorFactory;
            generalCallbacks = pGeneralCallbacks;

            charPreviewWidget = GetWidgetInstance<CharacterPreviewWidget>();
            charPreviewWidget.Init(pUIRenderTargetCamera, assetBundleModel, generalCallbacks, actorFactory);

            characterStatsWidget = GetWidgetInstance<CharacterStatsWidget>();
            characterStatsWidget.Init();

            characterStarsWidget = GetWidgetInstance<CharacterStarsWidget>();
            // SetStars is handed to the stars widget as its callback.
            characterStarsWidget.Init(SetStars, true, true);

            // Stats and stars stay hidden until the first SetStars fills them.
            characterStatsWidget.gameObject.SetActive(false);
            characterStarsWidget.gameObject.SetActive(false);
        }

        public void SetCompletedStars(List<int> pCompletedStars)
        {
            _completedStarList = pCompletedStars;
        }

        public void SetCollectionID(string pCollectorsID)
        {
            // Skips reloading the actor list when the collector did not change, for example on a
            // repeated reply for the same collector.
            if (_currentCollectorID == pCollectorsID)
            {
                return;
            }

            _currentCollectorID = pCollectorsID;
            // Cached list that SetStars and GetActorVOForStars search; its first and last entries
            // give the star values passed to the stars widget.
            actorVOList = actorBalancingModel.GetAllActorVOsAtMaxLevelByCollectorID(_currentCollectorID);
        }

        public void SetStars(int pStars)
        {
            ActorDataModel actorVO = GetActorVOForStars(pStars);
            // Stores the star count of the model actually found, which differs from pStars when
            // pStars is -1 or matches no entry.
            _currentStars = actorVO.Stars;

            charPreviewWidget.Set3DPreview(actorVO);
            characterStarsWidget.ConfigStars(_currentStars, actorVOList[0].Stars, actorVOList[actorVOList.Count-1].Stars);

            ECharacterStatsPieces characterStatsPieces = ECharacterStatsPieces.MaxLevel | ECharacterStatsPieces.Attributes | ECharacterStatsPieces.Skills;
            // The completed star list from the last server reply goes to the stats widget together
            // with the max level, attributes and skills pieces.
            characterStatsWidget.SetActorInformation(actorVO, characterStatsPieces, _completedStarList);
            characterStatsWidget.gameObject.SetActive(true);
            characterStarsWidget.gameObject.SetActive(true);
        }

        /// <summary>
        /// Returns the first model with exactly pStars stars and otherwise the last model in the
        /// list, so -1 from the popup yields the last entry.
        /// </summary>
        private ActorDataModel GetActorVOForStars(int pStars)
        {
            for (int i = 0; i < actorVOList.Count; i++)
            {
                ActorDataModel actorDataModel = actorVOList[i];
                if (actorDataModel.Stars == pStars)
                {
                    return actorDataModel;
                }
            }
            return actorVOList[actorVOList.Count - 1];
        }
    }
}
