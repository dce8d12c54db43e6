/*
 * Creates stage objects by id. Create derives a resource path and a bundle path from the id, loads
 * the prefab through AssetBundleModel, instantiates it and parents the copy under the scene's
 * CombatRoot object. The parent is looked up once after injection and looked up again on Create if
 * it was not found.
 */
using UnityEngine;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.Helpers;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.Factories
{
    public class StageFactory : IStageFactory
    {

        #region Injection

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        #endregion

        /// <summary>
        /// Stays null when no CombatRoot exists. SetParent with a null parent leaves the object at
        /// the scene root.
        /// </summary>
        private Transform parenTransform;

        [PostConstruct]
        public void Init()
        {
            // GameObject.Find matches only active objects by name.
            var parent = GameObject.Find("CombatRoot");
            if (parent == null)
            {
                LoggerUtil.LogError(LoggerTags.Combat, "Can't find 'CombatRoot' object in scene. Please create one or better don't delete existing :)");
                return;
            }
            parenTransform = parent.transform;
        }

        public GameObject Create(string stageId)
        {
            if (parenTransform == null)
            {
                // Looking up again covers a CombatRoot that appeared after injection ran.
                Init();
            }

            var stagePath = ResourcePathGenerator.GetStagePath(stageId);
            var stageBundlePath = ResourcePathGenerator.GetStageBundlePath(stageId);
            return CreateGO(stageId, stagePath, stageBundlePath);
        }

        private GameObject CreateGO(string name, string resourcePath, string bundlePath)
        {
            var prefab = this.AssetBundleModel.Get<GameObject>(resourcePath, bundlePath);
            if (prefab==null)
            {
                LoggerUtil.LogError(LoggerTags.ActorSpawning, "Prefab is NULL + " + resourcePath + string.Empty);
            }

            var go = Object.Instantiate(prefab);
            // With worldPositionStays set to false, the prefab's local position, rotation and
            // scale are kept relative to the new parent.
            go.transform.SetParent(parenTransform, false);
            
            return go;
        }

    }
}
