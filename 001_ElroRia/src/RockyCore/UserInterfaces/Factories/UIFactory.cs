/*
 * Instantiates UI prefabs from Resources using the path in a UIAssetDescriptionVO and renames each
 * clone to the description's name. It then returns a required component from the clone: either a
 * caller-chosen type or AViewController. If that component is missing, an exception is thrown and
 * the already instantiated clone stays in the scene.
 */
using System;
using ElroRia.RockyCore.UserInterfaces.Enums;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.RockyCore.UserInterfaces.Factories
{
    internal class UIFactory
    {
        #region Constructor

        public UIFactory()
        {

        }
        #endregion

        #region Public Methods
        private GameObject Load(string prefabPath)
        {
            // Resources.Load returns null for an unknown path and Instantiate then throws, so a
            // bad path fails here before any component check.
            return (GameObject.Instantiate(Resources.Load(prefabPath)) as GameObject);
        }

        public T LoadUIAsset<T>(UIAssetDescriptionVO assetDescription)
        {
            var uiAssetGameObject = Load(assetDescription.path);
            uiAssetGameObject.name = assetDescription.name;

            T component = uiAssetGameObject.GetComponent<T>();
            if(component == null)
            {
                throw new Exception("Trying to instanciate a Interface prefab that does not inherits from" + typeof(T) + "!");
            }
            return component;
        }

        public AViewController LoadUIAsset(UIAssetDescriptionVO assetDescription)
        {
            var uiAssetGameObject = Load(assetDescription.path);
            uiAssetGameObject.name = assetDescription.name;

            var component = uiAssetGameObject.GetComponent<AViewController>();
            if (component == null)
            {
                throw new Exception("Trying to instanciate a Interface prefab that does not inherits from" + typeof(AViewController) + "!");
            }
            return component;
        }
        #endregion
    }
}
