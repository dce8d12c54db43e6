/*
 * Creates UI icon widgets for characters, collection map entries and chaos merge entries, and
 * looks up class and character icon sprites. The constructor loads the widget prefabs and class
 * settings from Resources once. Each create method instantiates a copy, renames it, optionally
 * parents it without keeping its world position, then initialises it with its data model and click
 * callback. Sprites come from the loaded class settings or from the "character_icons" asset bundle
 * through the injected AssetBundleModel.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using UnityEngine;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.Actors.Common.Factories
{
	public class CharacterIconFactory
	{
	    private ClassInformationSO _classInformationSO;
		private CollectionMapCharacterIconWidget _collectionMapCharacterIconPrefab;
		private CharacterIconWidget _characterIconPrefab;
		private ChaosMergeIconWidget _chaosMergeIconPrefab;

		[Inject]
		public AssetBundleModel AssetBundleModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

        [Inject]
        public CollectionMapCallbacks CollectionMapCallbacks { get; set; }


		/// <summary>
		/// Only Resources loads happen here, because injected properties are assigned after
		/// construction and would still be null.
		/// </summary>
		public CharacterIconFactory()
		{
            _classInformationSO = Resources.Load<ClassInformationSO>("Settings/ClassInformationSO");
			_collectionMapCharacterIconPrefab = Resources.Load<CollectionMapCharacterIconWidget>("Prefabs/UserInterface/Icons/CollectionMapCharacterIconWidget");
			_characterIconPrefab = Resources.Load<CharacterIconWidget>("Prefabs/UserInterface/Icons/CharacterIconWidget");
			_chaosMergeIconPrefab = Resources.Load<ChaosMergeIconWidget>("Prefabs/UserInterface/Icons/ChaosMergeIconWidget");
		}

		public CollectionMapCharacterIconWidget CreateCollectioMapIcon(ActorDataModel ActorDataModel, RectTransform parent, Action<ActorDataModel, CollectionMapCharacterIconWidget> callback)
        {
			var charIcon = UnityEngine.Object.Instantiate(_collectionMapCharacterIconPrefab);
			charIcon.name = "CollectionMapCharacterIconWidget";

			if (parent != null)
			{
				charIcon.transform.SetParent(parent, false);
			}

			// Besides the caller's callback, the widget also gets the injected
			// SeenCharacterCallback, so injection must be complete before this call.
			charIcon.Init(ActorDataModel, callback, CollectionMapCallbacks.SeenCharacterCallback);

			return charIcon;
        }

        /// <summary>
        /// Returns an uninitialised widget at the scene root; the overloads below build on it.
        /// </summary>
        public CharacterIconWidget CreateCharIcon()
        {
            var icon = UnityEngine.Object.Instantiate(_characterIconPrefab);
            icon.name = "CharacterIconWidget";
            return icon;
        }

        public CharacterIconWidget CreateCharIcon(ActorDataModel ActorDataModel, Action<ActorDataModel, CharacterIconWidget> callback)
        {
            // Passing a null parent leaves the icon at the scene root.
            return CreateCharIcon(ActorDataModel, null, callback);
        }

        public CharacterIconWidget CreateCharIcon(ActorDataModel ActorDataModel, RectTransform parent, Action<ActorDataModel, CharacterIconWidget> callback)
        {
            var rootGo = CreateCharIcon();

            if (parent != null)
            {
                rootGo.transform.SetParent(parent, false);
            }

            var characterIconWidget = rootGo.GetComponent<CharacterIconWidget>();

            // Init sets the data before the click callback is attached.
            characterIconWidget.Init(ActorDataModel);
            characterIconWidget.AddClickCallback(callback);

            return rootGo;
        }


        public ChaosMergeIconWidget CreateChaosMergeIcon()
        {
            var icon = UnityEngine.Object.Instantiate(_chaosMergeIconPrefab);
            icon.name = "ChaosMergeIconWidget";
            return icon;
        }

		public ChaosMergeIconWidget CreateChaosMergeIcon(ChaosMergeDataModel ChaosMergeDataModel, RectTransform rootRectTransform, Action<ChaosMergeDataModel, ChaosMergeIconWidget, Currency> callback)
		{
		    // With no parent, the widget stays at the scene root but still receives the root
		    // RectTransform.
		    return CreateChaosMergeIcon(ChaosMergeDataModel, rootRectTransform, null, callback);
		}

		public ChaosMergeIconWidget CreateChaosMergeIcon(ChaosMergeDataModel ChaosMergeDataModel, RectTransform rootRectTransform, RectTransform parent, Action<ChaosMergeDataModel, ChaosMergeIconWidget, Currency> callback)
		{
		    var rootGo = CreateChaosMergeIcon();

			if (parent != null)
			{
                rootGo.transform.SetParent(parent, false);
			}

			var chaosMergeIconWidget = rootGo.GetComponent<ChaosMergeIconWidget>();
            // The root RectTransform is handed over before Init, so it is in place when Init runs.
            chaosMergeIconWidget.SetInjections(rootRectTransform);
            chaosMergeIconWidget.Init(ChaosMergeDataModel);

            chaosMergeIconWidget.AddButtonClickCallback(callback);

            return rootGo;
		}

        public Sprite LoadClassTypeSprite(ElroRia.Hellraiser.Balancing.Enums.EClassType classType)
        {
            // Served by the settings asset loaded in the constructor.
            return _classInformationSO.GetClassIcon(classType);
        }

		public Sprite LoadIconSprite(ActorDataModel actorDataModel)
		{
			var spritePath = ResourcePathGenerator.GetCharIcon(actorDataModel);
			// First tries the path built from the whole data model; if that sprite is missing, it
			// falls back to the path built from the CollectorID alone, fetched with Get instead of
			// TryGet.
			var icon = AssetBundleModel.TryGet<Sprite>(spritePath, "character_icons");

			if (icon == null)
			{
				spritePath = ResourcePathGenerator.GetCharIcon(actorDataModel.CollectorID);
				icon = AssetBundleModel.Get<Sprite>(spritePath, "character_icons");
			}

			return icon;
		}
	}
}
