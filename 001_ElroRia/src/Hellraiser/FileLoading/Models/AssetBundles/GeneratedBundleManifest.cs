/*
 * Serialized asset data recording, for each asset, the bundle it was in and the bundle it moves
 * to, and which skills and collectors use which assets. AssetBundleModel reads allAssets to map an
 * asset name to its lowercased new bundle name. The dependency methods here do the same mapping to
 * collect, per skill or collector ID, the distinct bundles to download. All lookups are linear
 * scans that return the first match. The lazy list properties on AssetBundlePair keep callers from
 * seeing null where Unity left a serialized list unset.
 */
using System.Collections.Generic;
using UnityEngine;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.FileLoading.Models.AssetBundles{
    public class GeneratedBundleManifest : ScriptableObject
    {
        /// <summary>
        /// Entry order matters: lookups stop at the first pair with a given name, so a later
        /// duplicate name is never seen.
        /// </summary>
        [SerializeField]
        public List<AssetBundlePair> allAssets = new List<AssetBundlePair>();
        
        [SerializeField]
        public List<SkillAssetBundleDependency> skillAssetDependancies = new List<SkillAssetBundleDependency>();

        [SerializeField] public List<CharacterAssetBundleDependency> CharacterAssetBundleDependencies = new List<CharacterAssetBundleDependency>();



        [SerializeField]
        public List<string> UnusedAssetBundleNames = new List<string>();

        //list of assets which could not been changed yet because they are used by other bundles. The change will happen eventually
        [SerializeField]
        public List<AssetBundlePair> assetsLeftToBeChanged = new List<AssetBundlePair>();

        #region Public

        /// <summary>
        /// Uses ordinal string equality, so names must match exactly, including case.
        /// </summary>
        public bool ContainsAssetWithName(string name)
        {
            return GetAssetPair(name) != null;
        }
        public AssetBundlePair GetAssetPair(string name) {

            for (int i = 0; i < allAssets.Count; i++)
            {
                if(allAssets[i].Name == name)
                {
                    return allAssets[i];
                }
            }
            return null;
        }



        /// <summary>
        /// With createIfNotFound, a missing ID gets a new empty entry, which is appended to this
        /// asset's list and returned; otherwise the result is null.
        /// </summary>
        public CharacterAssetBundleDependency GetCharacterAssetBundleDependencyByCollectorsID(string collectorsid, bool createIfNotFound = false)
        {
            for (int i = 0; i < CharacterAssetBundleDependencies.Count; i++)
            {
                if (CharacterAssetBundleDependencies[i].collectorsID == collectorsid)
                {
                    return CharacterAssetBundleDependencies[i];
                }
            }
            if (createIfNotFound)
            {
                
                var n = new CharacterAssetBundleDependency();
                n.collectorsID = collectorsid;
                CharacterAssetBundleDependencies.Add(n);
                return n;
            }

            return null;
        }

        /// <summary>
        /// Same result as the model's method of this name, but read from this instance directly.
        /// The first entry is always the actor bundle path, and all entries for the ID are merged
        /// without duplicates.
        /// </summary>
        public List<string> GetAllDependantAssetBundlePathsByCollectorID(string collectorID)
        {
            List<string> result = new List<string>();
            result.Add(ResourcePathGenerator.GetActorBundlePath(collectorID));
            for (int i = 0; i < this.CharacterAssetBundleDependencies.Count; i++)
            {
                if (string.Equals(this.CharacterAssetBundleDependencies[i].collectorsID, collectorID))
                {
                    var list = this.CharacterAssetBundleDependencies[i].UsedAssets;
                    for (int j = 0; j < list.Count; j++)
                    {
                        var path = GetAssetBundlePathByName(list[j]);
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (!result.Contains(path))
                            {
                                result.Add(path);
                            }
                        }
                        else
                        {
                            LoggerUtil.LogError(LoggerTags.RESOURCES, "Collector ID " + collectorID + " is trying to load dependant bundle for asset " + list[j] + " and it is not found");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Merges every entry with this skill ID. Unmapped assets are logged and skipped, and an
        /// unknown ID gives an empty list.
        /// </summary>
        public List<string> GetAllDependantAssetBundlePathsBySkillID(string skillID)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < this.skillAssetDependancies.Count; i++)
            {
                if (string.Equals(this.skillAssetDependancies[i].SKillID, skillID))
                {
                    var list = this.skillAssetDependancies[i].UsedAssets;
                    for (int j = 0; j < list.Count; j++)
                    {
                        var path = GetAssetBundlePathByName(list[j]);
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (!result.Contains(path))
                            {
                                result.Add(path);
                            }
                        }
                        else
                        {
                            LoggerUtil.LogError(LoggerTags.RESOURCES, "SKill ID " + skillID + " is trying to load dependant bundle for asset " + list[j] + " and it is not found");
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region internal Methods/Functions


        /// <summary>
        /// Lowercases NewBundleName, so a matching entry must have it set.
        /// </summary>
        string GetAssetBundlePathByName(string name)
        {
            for (int i = 0; i < this.allAssets.Count; i++)
            {
                if (string.Equals(this.allAssets[i].Name, name))
                {
                    return this.allAssets[i].NewBundleName.ToLower();
                }
            }
            return null;
        }

        #endregion
    }


    /// <summary>
    /// One asset with its old and new bundle names and the places where it is used.
    /// </summary>
    [System.Serializable]
    public class AssetBundlePair
    {
        public string Name;
        public string BundleName;
        public string NewBundleName;

        /// <summary>
        /// Left null until first read through UsedInSkills, which then creates and keeps an empty
        /// list; the other private lists below work the same way.
        /// </summary>
        [SerializeField]
        private List<string> _UsedInSkills = null;
        public List<string> UsedInSkills
        {
            get
            {
                if(_UsedInSkills == null) { _UsedInSkills = new List<string>(); }
                return _UsedInSkills;
            }
        }

        [SerializeField]
        private List<string> _UsedByActor = null;
        public List<string> UsedByActor
        {
            get
            {
                if (_UsedByActor == null)
                {
                    _UsedByActor = new List<string>();
                }
                return _UsedByActor;
            }
        }
        
        [SerializeField] private List<string> _ChildEffects = null;
        public List<string> ChildEffectsList
        {
            get {
                if (_ChildEffects == null)
                {
                    _ChildEffects = new List<string>();
                }
                return _ChildEffects;
            }
        }
        
        [SerializeField]
        private List<string> _UsedByScripts = null;
        public List<string> UsedByScriptsList
        {
            get {
                if (_UsedByScripts == null)
                {
                    _UsedByScripts = new List<string>();
                }
                return _UsedByScripts;
            }
        }

        /// <summary>
        /// Only actor and skill usage counts; child effects and script references alone do not mark
        /// an asset as used.
        /// </summary>
        public bool isUsed()
        {
            if (UsedByActor.Count >= 1 || UsedInSkills.Count >= 1)
            {
                return true;
            }
            return false;
        }


    }
    [System.Serializable]
    public class SkillAssetBundleDependency
    {
        /// <summary>
        /// Asset names as they appear in allAssets.
        /// </summary>
        public string SKillID;
        public List<string> UsedAssets = new List<string>();
    }

     [System.Serializable]
     public class CharacterAssetBundleDependency
    {
        public string collectorsID;
        public List<string> UsedAssets = new List<string>();
    }
}
