/*
 * Loads and shows a lineup of hero actors on the home screen for the scene controllers that derive
 * from it. ShowHeroesLineup stores the slot-to-hero map, destroys the actors shown before, gathers
 * the asset bundles each hero depends on and starts one download for all of them. When that
 * download succeeds, OnBundleLoaded places a hero at each occupied slot's home formation position
 * through TryToCreateHero. When it fails, the subclass's OnBundleFailed decides what happens.
 * heroesToShow and currentDisplayedHeroes carry the state between the call and the asynchronous
 * callback.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.SimpleLogger;
using UnityEngine;
using ElroRia.Hellraiser.Strange.Extensions;
using Promise = ElroRia.Hellraiser.Strange.Extensions.Promise;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public abstract class BaseHomeController : ASceneController
    {
        [Inject]
        public ActorFactory ActorFactory { get; set; }

        [Inject]
        public FormationConfiguration FormationConfiguration { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        /// <summary>
        /// Parent for every created hero; ShowHeroesLineup only logs when it is unassigned and
        /// carries on.
        /// </summary>
        [SerializeField]
        protected Transform _lineupParent;

        /// <summary>
        /// Actors created by TryToCreateHero; destroyed and cleared at the start of each
        /// ShowHeroesLineup so a new lineup replaces the old one.
        /// </summary>
        protected List<Actor> currentDisplayedHeroes = new List<Actor>();

        /// <summary>
        /// Kept because OnBundleLoaded takes no arguments and reads the lineup from here.
        /// </summary>
        protected Dictionary<int, ActorDataModel> heroesToShow;

        /// <summary>
        /// Reached through the download promise's Fail handler; subclasses choose whether to log,
        /// retry or stop.
        /// </summary>
        protected abstract void OnBundleFailed(Exception ex);

        protected void ShowHeroesLineup(Dictionary<int, ActorDataModel> heroes)
        {
            heroesToShow = heroes;

            if (_lineupParent == null)
            {
                LoggerUtil.LogError(LoggerTags.UIAssets, "GameObject 'HomeRoot/Lineup' does not exist!");
            }

            for (int i = 0; i < currentDisplayedHeroes.Count; i++)
            {
                Destroy(currentDisplayedHeroes[i].gameObject);
            }

            currentDisplayedHeroes.Clear();

            // Paths can repeat when heroes share dependencies; the list goes to the download as it
            // is.
            List<string> heroesAssetBundlesToDownloadThatContainCharacterData = new List<string>();
            ActorDataModel actorDataModel;

            foreach (KeyValuePair<int, ActorDataModel> heroToShow in heroesToShow)
            {
                actorDataModel = heroToShow.Value;

                // Empty slots arrive as null values and need no bundles.
                if (actorDataModel == null)
                {
                    continue;
                }

                heroesAssetBundlesToDownloadThatContainCharacterData.AddRange(AssetBundleModel.GetAllDependantAssetBundlePathsByCollectorID(actorDataModel.CollectorID));
            }

            // With no paths collected no download starts, so OnBundleLoaded is not reached from
            // this call and no heroes are created.
            if (heroesAssetBundlesToDownloadThatContainCharacterData.Count > 0)
            {
                Promise.MultiPromise multiPromise = AssetBundleModel.DownloadAssets(heroesAssetBundlesToDownloadThatContainCharacterData.ToArray());

                multiPromise.Then(OnBundleLoaded);
                multiPromise.Fail(OnBundleFailed);

                // Hands the same promise to listeners of the loading start callback.
                GeneralCallbacks.HomeHeroLineupLoadingStartCallback.Dispatch(multiPromise);
            }

            // Puts every transform under each listed hero on the Default layer, including inactive
            // ones because of the true argument.
            for (int i = 0; i < currentDisplayedHeroes.Count; i++)
            {
                foreach (Transform allChildren in currentDisplayedHeroes[i].GetComponentsInChildren<Transform>(true))
                {
                    allChildren.gameObject.layer = LayerMask.NameToLayer("Default");
                }
            }
        }

        /// <summary>
        /// Creates one hero only when its actor bundle is already available, and returns false with
        /// nothing changed otherwise.
        /// </summary>
        protected bool TryToCreateHero(int slotId, ActorDataModel actorDataModel, string assetBundleName, Vector3 pos)
        {
            if (AssetBundleModel.IsAssetBundleAvailableByName(assetBundleName))
            {
                // The slot id and the Homescreen prefab type go to the factory along with the
                // position and _lineupParent.
                GameObject actorObject = ActorFactory.Create(pos, _lineupParent, actorDataModel, EActorPrefabType.Homescreen, slotId);
                currentDisplayedHeroes.Add(actorObject.GetComponent<Actor>());

                Transform actor = actorObject.transform;

                GameObject starBar = AssetBundleModel.Get<GameObject>(ResourcePathGenerator.GetHomeScreenCharacterStarBar(), "character_shared");
                GameObject starBarInstance = UnityEngine.Object.Instantiate(starBar);
                HomeScreenCharacterStarBar starBarController = starBarInstance.GetComponent<HomeScreenCharacterStarBar>();
                starBarController.Init(actorDataModel);

                // Instantiate names the copy with a (Clone) suffix, and copying the prefab's name
                // drops it.
                starBarInstance.name = starBar.name;
                Transform visuals = actor.FindDeepChild("Visuals");
                // Uses the Visuals child when it exists anywhere below the actor, otherwise the
                // actor root; false keeps the star bar's local pose relative to that parent
                // instead of its world pose.
                starBarInstance.transform.SetParent(visuals != null ? visuals : actor, false);

                ArtPrefabSettings artPrefabSetting = AssetBundleModel.Get<ArtPrefabSettings>(ResourcePathGenerator.GetArtPrefabSettingsName(actorDataModel), "characters_configs");
                if (artPrefabSetting != null)
                {
                    // Rotation comes from the per-actor settings for the home panel; if those
                    // settings are missing, this is logged and the hero keeps the factory's
                    // rotation.
                    artPrefabSetting.ApplyRotation(actor, actorDataModel, UiElementNames.HOME_PANEL.name);
                }
                else
                {
                    LoggerUtil.LogError(LoggerTags.Initilization, "Can't find ArtPrefabSettings for '" + actorDataModel + "'!");
                }

                TapActorComponent tapActorComponent = actor.gameObject.AddComponent<TapActorComponent>();

                // A tap on the actor plays the win animation of the first Actor found on it or its
                // children.
                tapActorComponent.Init(actor.GetComponentInChildren<Actor>().PlayWinAnimation);
                return true;
            }
            return false;
        }

        protected void OnBundleLoaded()
        {
            // This lookup only serves the error log; heroes are parented to _lineupParent, not to
            // this object.
            GameObject lineup = GameObject.Find(@"HomeRoot/Lineup");

            if (lineup == null)
            {
                LoggerUtil.LogError(LoggerTags.Initilization, @"GameObject 'HomeRoot/Lineup' does not exist!");
            }

            // Passed as 0 for every slot.
            float rotation = 0;

            foreach (var heroToShow in heroesToShow)
            {
                // The dictionary key is the slot index, used both for the formation position and
                // as the factory's slot id.
                Vector3 pos = FormationConfiguration.GetFormationPosition(EFormationType.Home, new SlotTypeId(heroToShow.Key, EActorType.Hero), rotation);

                ActorDataModel actorDataModel = heroToShow.Value;

                if (actorDataModel != null)
                {
                    string actorAssetBundleName = ResourcePathGenerator.GetActorBundlePath(actorDataModel);

                    // The result is not checked, so a hero whose bundle is still unavailable is
                    // skipped without a log.
                    TryToCreateHero(heroToShow.Key, actorDataModel, actorAssetBundleName, pos);
                }
            }

            // Same layer reset as in ShowHeroesLineup, now applied to the heroes just created.
            for (int i = 0; i < currentDisplayedHeroes.Count; i++)
            {
                foreach (Transform allChildren in currentDisplayedHeroes[i].GetComponentsInChildren<Transform>(true))
                {
                    allChildren.gameObject.layer = LayerMask.NameToLayer("Default");
                }
            }
        }
    }
}
