/*
 * Builds asset and bundle names from ids by string concatenation, so the loaders and the bundle
 * build must agree on these exact prefixes and suffixes. Bundle paths are lower-cased with
 * ToLowerInvariant, so they do not depend on culture. Asset names keep the id's own casing: for
 * collector id "Abc", bundle "characters/abc" holds "Abc", "Abc_ArtPrefabSettings" and
 * "Abc_CharFxSettings". The Resources region returns paths for Resources.Load rather than bundle
 * names.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Helpers.Factories
{
	/// <summary>
	/// The one place that names assets and asset bundles. A bundle path is lower case and grouped
	/// by kind ("characters/", "stages/"); an asset name is built from the id it shows. Paths
	/// without a bundle are Resources paths.
	/// </summary>
	public static class ResourcePathGenerator
	{
		#region Localization
		/// <summary>
		/// "loca_" + language code, e.g. "loca_en-US"; also the Resources path of the shipped
		/// translation.
		/// </summary>
		public static string GetTranslationABName(string pLanguageCode)
		{
			return "loca_" + pLanguageCode;
		}

		public static string GetLocaSettings()
		{
			return "AvailableLanguages";
		}
		#endregion

		#region Characters
		public static string GetActorBundlePath(string pCollectorID)
		{
			// Lower-cased invariantly, so an id like "Hero_A" maps to "characters/hero_a" on any
			// device culture.
			return "characters/" + pCollectorID.ToLowerInvariant();
		}

		public static string GetActorBundlePath(ActorDataModel pActorDataModel)
		{
			return GetActorBundlePath(pActorDataModel.CollectorID);
		}

		public static string GetActorPath(ActorDataModel pActorDataModel)
		{
			// The asset inside the character bundle is named by the unchanged collector id, unlike
			// the lower-cased bundle path.
			return pActorDataModel.CollectorID;
		}

		public static string GetArtPrefabSettingsName(ActorDataModel pActorDataModel)
		{
			return pActorDataModel.CollectorID + "_ArtPrefabSettings";
		}

		public static string GetCharAnchorSettingsName(ActorDataModel pActorDataModel)
		{
			return pActorDataModel.CollectorID + "_CharacterAnchorSettings";
		}

		public static string GetCharEffectsSettingsName(ActorDataModel pActorDataModel)
		{
			return pActorDataModel.CollectorID + "_CharFxSettings";
		}

		public static string GetEnvironmentEffectsSettingsName(string pStageVisualID)
		{
			// Shares the _CharFxSettings suffix with characters but is keyed by a stage visual id
			// instead of a collector id.
			return pStageVisualID + "_CharFxSettings";
		}

		public static string GetDefaultEffectsSettingsName()
		{
			return "Default_CharFxSettings";
		}

		public static string GetCharIcon(string pCollectorID)
		{
			return "icon_" + pCollectorID;
		}

		public static string GetCharIcon(ActorDataModel pActorDataModel)
		{
			return GetCharIcon(pActorDataModel.CollectorID);
		}

		public static string GetCharactersSkillsSettingName(string pCollectorsId)
		{
			return pCollectorsId + "_Skills";
		}

		public static string GetCharacterOverpowerSkillsSettingsName(EClassType pClassType)
		{
			// The enum member's name is appended, e.g. EClassType.Magic gives
			// "OverpowerSkills_Magic".
			return "OverpowerSkills_" + pClassType;
		}

		public static string GetHomeScreenCharacterStarBar()
		{
			return "HomeScreenCharacterStarBar";
		}

		public static string GetStatusBar()
		{
			return "StatusBar";
		}

		public static string GetHealthbarBlackline()
		{
			return "HealthbarBlackline";
		}
		#endregion

		#region Stages
		public static string GetStageBundlePath(string pStageID)
		{
			// Lower-cased like the character bundles, e.g. "Forest_1" gives "stages/forest_1";
			// GetStagePath keeps the id's casing for the asset.
			return "stages/" + pStageID.ToLowerInvariant();
		}

		public static string GetStagePath(string pStageID)
		{
			return pStageID;
		}
		#endregion

		#region Icons
		public static string GetCurrencyIconName(int pCurrencyId)
		{
			// The id is appended as a decimal number, e.g. currency 5 gives "currency_icon_5".
			return "currency_icon_" + pCurrencyId;
		}

		public static string GetGachaItemIconName(int pTicketId)
		{
			return "gacha_item_icon_" + pTicketId;
		}

		public static string GetEquipmentItemName(string pCollectorsId)
		{
			return "equipment_" + pCollectorsId;
		}

		/// <summary>
		/// The icon of an unknown item from a range, e.g. "equipment_random_1_3".
		/// </summary>
		public static string GetRandomEquipmentIcon(KeyValuePair<int, int> pRange)
		{
			return "equipment_random_" + pRange.Key + "_" + pRange.Value;
		}

		public static string GetEnergyIconAB()
		{
			// Name of the bundle that holds the energy icons, read together with GetEnergyIconName
			// for the asset inside it.
			return "energy_icons";
		}

		public static string GetEnergyIconName(EnergyType pEnergyType)
		{
			// The enum name is lower-cased, so a member named Foo gives "energy_icon_foo".
			return "energy_icon_" + pEnergyType.ToString().ToLowerInvariant();
		}

		public static string GetXPIconName()
		{
			return "xp_icon";
		}

		public static string GetDominanceIconName()
		{
			return "dominance_icon";
		}

		public static string GetShopCategoryIconPath(int pCategoryId)
		{
			return "shop_category_icon_" + pCategoryId;
		}
		#endregion

		#region Resources
		public static string GetShopItemPath()
		{
			// Paths relative to a Resources folder, without file extension.
			return "Shop/ShopItem";
		}

		public static string GetShopCategoryItemPath()
		{
			return "Shop/ShopCategoryItem";
		}

		public static string GetRatingSettingsPath()
		{
			return "Settings/RatingSettings";
		}

		public static string GetAdviserSpeechBubbleSettings()
		{
			return "Settings/AdviserSpeechBubbleSettings";
		}

		public static string GetNotificationSettingsName()
		{
			// A bare name with no folder, unlike the Settings paths above.
			return "NotificationSettings";
		}
		#endregion
	}
}
