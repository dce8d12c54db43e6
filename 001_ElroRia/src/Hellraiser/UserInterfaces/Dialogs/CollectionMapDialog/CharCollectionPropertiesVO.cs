/*
 * Bundles the inputs for the character collection view: the collection map data, the actor
 * balancing model, a categories container transform, a click callback and the list of completed
 * achievements. The constructor stores each argument as given. Every property has a private
 * setter, and no other code in the class assigns them.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.CollectionMap.VOs;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    public class CharCollectionPropertiesVO
    {
        public List<ActiveQuestVO> completedAchievements { get; private set; }
        public CollectionMapVO CollectionMapVO { get; private set; }
        public ActorsBalancingModel ActorsBalancingModel { get; private set; }
        /// <summary>
        /// Called with an actor's data model and a character icon widget, and null if the caller
        /// passed null.
        /// </summary>
        public Action<ActorDataModel, CollectionMapCharacterIconWidget> onClickCallback { get; private set; }
        public RectTransform CategoriesContainer { get; private set; }

        public CharCollectionPropertiesVO(CollectionMapVO collectionMapVO, ActorsBalancingModel actorBalModel, RectTransform pCategoriesContainer, Action<ActorDataModel, CollectionMapCharacterIconWidget> pOnClickCallback, List<ActiveQuestVO> pCompletedAchievements)
        {
            CollectionMapVO = collectionMapVO;
            ActorsBalancingModel = actorBalModel;
            CategoriesContainer = pCategoriesContainer;
            onClickCallback = pOnClickCallback;
            completedAchievements = pCompletedAchievements;
        }
    }
}
