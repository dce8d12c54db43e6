/*
 * Loads skills from the "skills" asset bundle and caches one blueprint per skill ID, so each skill
 * text is parsed once while every request gets a newly constructed instance. GetSkill takes the ID
 * from a SkillDescription, parses the skill on first use, constructs a skill from the blueprint
 * and binds the description into it. Character and overpower skill descriptions come from
 * per-character or per-class assets, and the basic skill info manifest is loaded lazily.
 * AssetBundleModel is injected and must be set before any lookup.
 */
using System.Collections.Generic;
using QuabeTo.CommandSystem.Serializing;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    public class SkillDatabase
    {
        private BasicSkillInfoListManifest _basicSkillInfoListManifest;
        private readonly Dictionary<string, SkillBlueprint> skills;

        public SkillDatabase()
        {
            // Registration goes through static ObjectParser calls, so the check stops later
            // SkillDatabase instances from adding SkillIDSerializer a second time.
            if (ObjectParser.HasCustomSerializerForType(typeof(SkillID)) == false)
            {
                ObjectParser.AddCustomSerializer(new SkillIDSerializer());
            }

            skills = new Dictionary<string, SkillBlueprint>();
        }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        public BasicSkillInfo GetSimpleSkillListDescriptionByID(string ID)
        {
            // The manifest is fetched lazily. While TryGet keeps returning null, the fetch is
            // retried on every call.
            if (_basicSkillInfoListManifest == null)
            {
                _basicSkillInfoListManifest = AssetBundleModel.TryGet<BasicSkillInfoListManifest>(
                    "BasicSkillInfoListManifest", "skills");
            }

            if (_basicSkillInfoListManifest == null)
            {
                LoggerUtil.LogError(LoggerTags.GAME, "Can't find skill manifest when looking for ID :: " + ID);
                return null;
            }

            return _basicSkillInfoListManifest.GetBasicSkillInfoBySkillID(ID);
        }

        public SkillDescription GetSkillDescription(string collectorsId, int starRating, ESkillAssignment type)
        {
            var skillPath = ResourcePathGenerator.GetCharactersSkillsSettingName(collectorsId);
            var asset = AssetBundleModel.Get<CharacterSkills>(skillPath, "skills");
            SkillDescription skillDesc = asset.GetSkillDescription(collectorsId, starRating, type);

            return skillDesc;
        }

        public SkillDescription GetOverpowerSkillDescription(EClassType pActorClassType, int pOverpowerLevel)
        {
            var skillPath = ResourcePathGenerator.GetCharacterOverpowerSkillsSettingsName(pActorClassType);
            var asset = AssetBundleModel.Get<OverpowerSkills>(skillPath, "skills");

            // We are looking for logical levels, which get converted to physical levels (by decreasing the value by 1)
            return asset.GetDescription(pOverpowerLevel - 1);
        }

        public Skill GetSkill(SkillDescription description)
        {
            var skill = InternalGetSkill(description.SkillId.ID);
            if (skill == null) return null; // No skill available - return null as well

            skill.DoDataBindings(description);
            return skill;
        }

        private Skill InternalGetSkill(string id)
        {
            // The NO_SKILL sentinel "-1" never reaches the cache or the bundle.
            if (id == SkillID.NO_SKILL.ID)
            {
                return null; // No skill should be available, the id links link that with null
            }
            else if (skills.ContainsKey(id))
            {
                // Construct returns a new Skill on each call, so callers never share the state of
                // a cached skill.
                return skills[id].Construct();
            }

            // After parsing, skills[id] must exist. The blueprint is stored under the ID read from
            // the skill text, so that ID has to equal the asset name used here.
            InternalParseSkill(id);

            return skills[id].Construct();
        }

        private void InternalParseSkill(string id)
        {
            var textAsset = AssetBundleModel.Get<TextAsset>(id, "skills");
            // LoadAsset is handed to the parser so it can resolve asset references by name, bundle
            // and type.
            var skillBlueprint = new SkillBlueprint(ObjectParser.Parse<Skill>(textAsset.text, LoadAsset));
            // If an entry with the same ID already exists, it is kept and the new blueprint is
            // dropped.
            if (skills.ContainsKey(skillBlueprint.SkillId) == false)
            {
                skills.Add(skillBlueprint.SkillId, skillBlueprint);
            }
        }

        private Object LoadAsset(string assetName, string bundle, System.Type type)
        {
            // Texture2D, GameObject, AudioClip and Sprite each get a typed load. Any other type is
            // logged as an error and still loaded untyped as Object.
            if (type == typeof(Texture2D))
                return AssetBundleModel.Get<Texture2D>(assetName, bundle);
            else if (type == typeof(GameObject))
                return AssetBundleModel.Get<GameObject>(assetName, bundle);
            else if (type == typeof(AudioClip))
                return AssetBundleModel.Get<AudioClip>(assetName, bundle);
            else if (type == typeof(Sprite))
                return AssetBundleModel.Get<Sprite>(assetName, bundle);
            LoggerUtil.LogError(LoggerTags.VIEW, "[SkillDatabase] (LoadAsset) Unhandled type:" + type);

            return AssetBundleModel.Get<Object>(assetName, bundle);
        }
    }
}
