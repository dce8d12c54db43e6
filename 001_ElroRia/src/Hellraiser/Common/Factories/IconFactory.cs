/*
 * Builds UI icons and looks up icon sprites from three sources: settings and a prefab loaded from
 * Resources in the constructor, asset bundles reached through the injected AssetBundleModel, and
 * the injected CharacterIconFactory for character and chaos-merge icons. Most methods that return
 * a GameObject either clone the async sprite loader prefab through CreateGO and hand it a sprite
 * name and bundle, or add an Image and assign a sprite fetched right away. Sprite names mostly
 * come from ResourcePathGenerator, while alliance and book sprites use names built here.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.Common.Factories
{
    /// <summary>
    /// Factory used to create Icons for predefined Gameobjects or Prefabs, ready to use.
    /// </summary>
    public class IconFactory
    {
        /// <summary>
        /// Read from a ScriptableObject loaded in the constructor; it supplies the class icons and
        /// the equipment slot icons without going through asset bundles.
        /// </summary>
        private ClassInformationSO classInformationSO;
        /// <summary>
        /// Template that CreateEquipmentIcon clones; it is loaded once here rather than on each
        /// call.
        /// </summary>
        private EquipmentIconComponent equipmentIconPrefab;

        /// <summary>
        /// Property injection can only happen after the constructor has run, so these properties
        /// must not be used from the constructor.
        /// </summary>
        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public CharacterIconFactory CharacterIconFactory { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        public IconFactory()
        {
            // Both paths are relative to a Resources folder; Resources.Load returns null when no
            // asset of that type exists at the path.
            classInformationSO = Resources.Load<ClassInformationSO>("Settings/ClassInformationSO");
            this.equipmentIconPrefab = Resources.Load<EquipmentIconComponent>("Prefabs/UserInterface/Icons/EquipmentIcon");
        }

        public CharacterIconWidget CreateCharacterIcon(ActorDataModel ActorDataModel, RectTransform parent, System.Action<ActorDataModel, CharacterIconWidget> callback = null)
        {
            // Character icon creation is delegated entirely to CharacterIconFactory, as are the
            // chaos-merge and collection map overloads below.
            return CharacterIconFactory.CreateCharIcon(ActorDataModel, parent, callback);
        }

        public CharacterIconWidget CreateCharacterIcon(ActorDataModel ActorDataModel, System.Action<ActorDataModel, CharacterIconWidget> callback)
        {
            return CharacterIconFactory.CreateCharIcon(ActorDataModel, callback);
        }

        public CharacterIconWidget CreateCharacterIcon()
        {
            return CharacterIconFactory.CreateCharIcon();
        }


        public ChaosMergeIconWidget CreateChaosMergeIcon()
        {
            return CharacterIconFactory.CreateChaosMergeIcon();
        }

        public ChaosMergeIconWidget CreateChaosMergeIcon(ChaosMergeDataModel ChaosMergeDataModel, RectTransform rootRectTransform, System.Action<ChaosMergeDataModel, ChaosMergeIconWidget, Account.VOs.Currency> callback)
        {
            return CharacterIconFactory.CreateChaosMergeIcon(ChaosMergeDataModel, rootRectTransform, callback);
        }

        public ChaosMergeIconWidget CreateChaosMergeIcon(ChaosMergeDataModel ChaosMergeDataModel, RectTransform rootRectTransform, RectTransform parent, System.Action<ChaosMergeDataModel, ChaosMergeIconWidget, Account.VOs.Currency> callback)
        {
            return CharacterIconFactory.CreateChaosMergeIcon(ChaosMergeDataModel, rootRectTransform, parent, callback);
        }

        public CollectionMapCharacterIconWidget CreateCollectioMapIcon(ActorDataModel ActorDataModel, RectTransform parent, System.Action<ActorDataModel, CollectionMapCharacterIconWidget> onClickCallback)
        {
            return CharacterIconFactory.CreateCollectioMapIcon(ActorDataModel, parent, onClickCallback);
        }

        public EquipmentIconComponent CreateEquipmentIcon()
        {
            // Instantiated without a parent, so the caller must place it. The name is reset
            // because Unity appends "(Clone)" to instantiated copies.
            EquipmentIconComponent iconComponent = MonoBehaviour.Instantiate(equipmentIconPrefab);
            iconComponent.name = "EquipmentIconComponent";
            return iconComponent;
        }

        public Sprite GetEquipmentIconSprite(string collectorsId)
        {
            string resourceName = ResourcePathGenerator.GetEquipmentItemName(collectorsId);
            // The sprite is fetched directly from the equipment_icons bundle. Its name is built
            // from the collectors id in the same way the async overload builds it.
            return AssetBundleModel.Get<Sprite>(resourceName, "equipment_icons");
        }
        public Sprite GetEquipTypeIconSprite(EquipmentSlotType slotType)
        {
            return classInformationSO.GetEquipmentSlotIcon(slotType);
        }

        public GameObject CreateRandomEquipmentIcon(Transform iconAnchor, KeyValuePair<int, int> range)
        {
            // Gets the same object name as the gacha ticket icon; only the sprite name and the
            // bundle decide what is shown.
            GameObject iconGO = CreateGO("GachaTicketIcon", AssetsNames.ASYNC_SPRITE_LOADER.path, iconAnchor);

            // The prefab at ASYNC_SPRITE_LOADER.path has to carry an AsyncImageLoader, since
            // GetComponent returns null when it does not.
            AsyncImageLoader loader = iconGO.GetComponent<AsyncImageLoader>();
            string resourceName = ResourcePathGenerator.GetRandomEquipmentIcon(range);
            string assetBundle = "equipment_icons";
            // The icon is returned as soon as Load is called; it does not wait for a sprite to be
            // assigned.
            loader.Load(resourceName, assetBundle);

            return iconGO;
        }

        public GameObject CreateEquipmentIconAsync(Transform iconAnchor, string collectorsId)
        {
            GameObject iconGO = CreateGO("GachaTicketIcon", AssetsNames.ASYNC_SPRITE_LOADER.path, iconAnchor);

            var loader = iconGO.GetComponent<AsyncImageLoader>();
            string resourceName = ResourcePathGenerator.GetEquipmentItemName(collectorsId);
            string assetBundle = "equipment_icons";
            loader.Load(resourceName, assetBundle);

            return iconGO;
        }

        public GameObject CreateEquipmentIconAsync(Transform iconAnchor, int definitionId)
        {
            GameObject iconGO = CreateGO("GachaTicketIcon", AssetsNames.ASYNC_SPRITE_LOADER.path, iconAnchor);

            var loader = iconGO.GetComponent<AsyncImageLoader>();
            // Resolves the definition id to its balancing entry only to obtain its collectorsId,
            // then follows the same path as the string overload.
            EquipmentItemBalancingModel balancingModel = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(definitionId);
            string resourceName = ResourcePathGenerator.GetEquipmentItemName(balancingModel.collectorsId);
            string assetBundle = "equipment_icons";
            loader.Load(resourceName, assetBundle);

            return iconGO;
        }

        public GameObject CreateGatchaCardIcon()
        {
            // Returns an empty, unnamed GameObject with no components and no parent.
            return new GameObject();
        }

        public GameObject CreateGatchaTicketIcon(Transform parent, int ticketId)
        {
            GameObject iconGO = CreateGO("GachaTicketIcon", AssetsNames.ASYNC_SPRITE_LOADER.path, parent);

            AsyncImageLoader loader = iconGO.GetComponent<AsyncImageLoader>();
            string resourceName = ResourcePathGenerator.GetGachaItemIconName(ticketId);
            string assetBundle = "gacha_item_icons";
            loader.Load(resourceName, assetBundle);

            return iconGO;
        }

        public GameObject CreateCurrencyIcon(Transform parent, int currencyId, bool centerAndFitToBounds = false)
        {
            GameObject iconGO = CreateGO("CurrencyIcon", AssetsNames.ASYNC_SPRITE_LOADER.path, parent);
            AsyncImageLoader loader = iconGO.GetComponent<AsyncImageLoader>();
            string resourceName = ResourcePathGenerator.GetCurrencyIconName(currencyId);
            // Currency icons share the gacha_item_icons bundle with gacha tickets, XP and
            // dominance sprites.
            string assetBundle = "gacha_item_icons";
            loader.Load(resourceName, assetBundle);

            // Maybe set the RectTransform bounds...
            if (centerAndFitToBounds && iconGO.transform is RectTransform)
            {
                RectTransform iconRect = (RectTransform)iconGO.transform;
                iconRect.anchorMin = Vector2.zero;
                iconRect.anchorMax = Vector2.one;
                iconRect.offsetMin = Vector2.zero;
                iconRect.offsetMax = Vector2.zero;
            }

            return iconGO;
        }

        public GameObject CreateEnergyIcon(Transform iconAnchor, bool centerAndFitToBounds = false)
        {
            // A new GameObject starts with a plain Transform; adding an Image, a UI Graphic, gives
            // it a RectTransform, which lets the later RectTransform check succeed.
            GameObject iconGO = new GameObject("EnergyIcon");
            var iconImage = iconGO.AddComponent<Image>();
            // The sprite is fetched synchronously here, unlike the loader-based icons above.
            iconImage.sprite = GetAdventurModeEnergySprite();

            // Maintain aspect ratio, based on RectTransform dimensions...
            iconImage.preserveAspect = true;
            // Passing false keeps the new object's default local position, rotation and scale
            // relative to the anchor instead of preserving its world placement.
            iconGO.transform.SetParent(iconAnchor, false);

            // Maybe set the RectTransform bounds...
            if (centerAndFitToBounds && iconGO.transform is RectTransform)
            {
                RectTransform iconRect = (RectTransform)iconGO.transform;
                iconRect.anchorMin = Vector2.zero;
                iconRect.anchorMax = Vector2.one;
                iconRect.offsetMin = Vector2.zero;
                iconRect.offsetMax = Vector2.zero;
            }

            return iconGO;
        }

        /// <summary>
        /// Unlike the energy and currency icons, this one stretches to its parent by default.
        /// </summary>
        public GameObject CreatePlayerXPIcon(RectTransform iconAnchor, bool centerAndFitToBounds = true)
        {
            GameObject iconGO = new GameObject("PlayerXpIcon");
            Image iconImage = iconGO.AddComponent<Image>();
            iconImage.sprite = GetXPSprite();

            iconGO.transform.SetParent(iconAnchor, false);

            // Maybe set the RectTransform bounds...
            if (centerAndFitToBounds && iconGO.transform is RectTransform)
            {
                RectTransform iconRect = (RectTransform)iconGO.transform;
                iconRect.anchorMin = Vector2.zero;
                iconRect.anchorMax = Vector2.one;
                iconRect.offsetMin = Vector2.zero;
                iconRect.offsetMax = Vector2.zero;
            }

            return iconGO;
        }

        public GameObject CreateDominanceIcon(RectTransform iconAnchor, int size = -1)
        {
            GameObject iconGO = new GameObject("DominanceIcon");
            Image iconImage = iconGO.AddComponent<Image>();
            iconImage.sprite = GetDominanceSprite();

            iconGO.transform.SetParent(iconAnchor, false);

            // The default of -1, or any size of zero or less, leaves the size as created. With a
            // new RectTransform's centered anchors, size 64 gives a 64×64 icon.
            if (size > 0 && iconGO.transform is RectTransform)
            {
                RectTransform iconRect = (RectTransform)iconGO.transform;
                iconRect.sizeDelta = new Vector2(size, size);
            }
            return iconGO;
        }

        public Sprite GetCurrencySprite(int currencyId)
        {
            string resourceName = ResourcePathGenerator.GetCurrencyIconName(currencyId);
            string assetBundle = "gacha_item_icons";
            return AssetBundleModel.Get<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetXPSprite()
        {
            string resourceName = ResourcePathGenerator.GetXPIconName();
            string assetBundle = "gacha_item_icons";
            return AssetBundleModel.Get<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetDominanceSprite()
        {
            string resourceName = ResourcePathGenerator.GetDominanceIconName();
            string assetBundle = "gacha_item_icons";
            return AssetBundleModel.Get<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetGachaSprite(int ticketId)
        {
            string resourceName = ResourcePathGenerator.GetGachaItemIconName(ticketId);
            string assetBundle = "gacha_item_icons";
            return AssetBundleModel.Get<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetAdventurModeEnergySprite()
        {
            string resourceName = ResourcePathGenerator.GetEnergyIconName(EnergyType.ADVENTURE_MODE);
            // The bundle name comes from ResourcePathGenerator here, while the other sprite
            // getters use a fixed bundle name.
            string assetBundle = ResourcePathGenerator.GetEnergyIconAB();
            return AssetBundleModel.Get<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetAllianceIconSprite(int AllianceIconID)
        {
            // The id is appended directly to the prefix, so id 7 looks up "alliance_icon_7" in the
            // alliance_icons bundle.
            string resourceName = "alliance_icon_" + AllianceIconID;           
            return AssetBundleModel.Get<Sprite>(resourceName, "alliance_icons");
        }

        private GameObject CreateGO(string prefabName, string resourcePath, Transform parent)
        {
            // Resources.Load runs on every call before the result is cloned. The copy is then
            // parented with worldPositionStays set to false so it adopts the parent's local space.
            GameObject prefab = MonoBehaviour.Instantiate(Resources.Load<GameObject>(resourcePath));
            prefab.name = prefabName;  
            prefab.transform.SetParent(parent, false);

            return prefab;
        }

        public Sprite GetCharacterSprite(string collectorsID)
        {
            string resourceName = ResourcePathGenerator.GetCharIcon(collectorsID);
            string assetBundle = "character_icons";
            // Uses TryGet, as GetRandomEquipmentIcon does, whereas the other bundle lookups in
            // this class use Get.
            return AssetBundleModel.TryGet<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetCharacterSprite(ActorDataModel actorDataModel)
        {
            // The ActorDataModel overload goes through CharacterIconFactory, while the string
            // overload reads the character_icons bundle directly.
            return CharacterIconFactory.LoadIconSprite(actorDataModel);
        }

        public Sprite LoadClassTypeSprite(EClassType classType)
        {
            return classInformationSO.GetClassIcon(classType);
        }

        public Sprite GetRandomEquipmentIcon(KeyValuePair<int, int> range)
        {
            string resourceName = ResourcePathGenerator.GetRandomEquipmentIcon(range);
            string assetBundle = "equipment_icons";
            return AssetBundleModel.TryGet<Sprite>(resourceName, assetBundle);
        }

        public Sprite GetBookSprite()
        {
            string resourceName = "item_icon_200003";
            // Uses a fixed resource name that is looked up in the alliance_icons bundle.
            return AssetBundleModel.Get<Sprite>(resourceName, "alliance_icons");
        }
    }
}
