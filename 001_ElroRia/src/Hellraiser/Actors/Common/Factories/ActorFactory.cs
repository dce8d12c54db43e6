/*
 * Builds actor GameObjects from asset bundle prefabs, names and parents them, and initialises
 * their Actor component according to how they will be used. CreateCombat places actors under a
 * CombatRoot/Formation object, creating that parent on first use, and always initialises them for
 * combat. Create initialises preview and homescreen actors itself and leaves other prefab types
 * uninitialised. The injected asset bundle model supplies the prefabs, and the skill database is
 * passed to each Actor.Init.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.RockyCore.ResourceHandling;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Factories
{
    public class ActorFactory
    {
        [Inject]
	    public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public IResourcesService ResourcesService { get; set; }

        [Inject]
        public SkillDatabase SkillDatabase { get; set; }

        private Transform combatUnitParent;

        public void InitCombatUnitParent()
        {
            // CombatRoot must exist when Formation is missing, because the new Formation is
            // parented under it.
            var formation = GameObject.Find("CombatRoot/Formation");
            if (formation == null)
            {
                formation = new GameObject("Formation");
                formation.transform.SetParent(GameObject.Find("CombatRoot").transform);
            }

            combatUnitParent = formation.transform;
        }

        public Actor CreateCombat(Vector3 position, ActorDataModel ActorDataModel, SlotTypeId pSlotTypeId)
        {
            // The parent is cached after the first lookup; in Unity a destroyed parent also
            // compares equal to null, so it is found or rebuilt again.
            if (combatUnitParent == null)
            {
                InitCombatUnitParent();
            }
            
            // Create does no Init for the Combat type, so Init happens here with the slot's type
            // and ID.
            var go = Create(position, combatUnitParent, ActorDataModel, EActorPrefabType.Combat).GetComponent<Actor>();

            go.Init(pSlotTypeId.Type, ActorDataModel, pSlotTypeId.SlotID, SkillDatabase, pIsPreview: false, pDeflate: true);

            return go;
        }


        public GameObject Create(Vector3 position, Transform parent, ActorDataModel ActorDataModel, EActorPrefabType actorPrefabType, int slotID = 0)
        {
            var prefabPath = ResourcePathGenerator.GetActorPath(ActorDataModel);
            var bundlename = ResourcePathGenerator.GetActorBundlePath(ActorDataModel);

            var go = CreateGO(position, ActorDataModel.CollectorID, prefabPath, parent, bundlename);

            // Preview and Homescreen both initialise the actor as a Hero preview and differ only
            // in pDeflate; any other type is returned without Init, which is left to the caller.
            if (actorPrefabType == EActorPrefabType.Preview)
            {
                var actor = go.GetComponent<Actor>();
                actor.Init(ElroRia.Hellraiser.Actors.Common.Enums.EActorType.Hero, ActorDataModel, slotID, SkillDatabase, pIsPreview: true, pDeflate: false);
            }
            else if (actorPrefabType == EActorPrefabType.Homescreen)
            {
                var actor = go.GetComponent<Actor>();
                actor.Init(ElroRia.Hellraiser.Actors.Common.Enums.EActorType.Hero, ActorDataModel, slotID, SkillDatabase, pIsPreview: true, pDeflate: true);
            }

            return go;
        }

        GameObject CreateGO(Vector3 position, string collectableID, string resourcePath, Transform parent, string bundlename)
        {
        	var prefab = AssetBundleModel.Get<GameObject>(resourcePath, bundlename);
        	var go = Object.Instantiate(prefab);

        	int instID = go.GetInstanceID();

        	// The name has the form "<localized name>|<collectorID>|<instance ID>". For example,
        	// ID "x" with instance 1234 gives the text for key "character_x_name" followed by
        	// "|x|1234"; the instance ID keeps the names distinct.
        	go.name = string.Format("{0}|{1}|{2}", global::Core.Localization.Localize.Text("character_" + collectableID + "_name"), collectableID, instID);

        	go.transform.position = position;
        	// With worldPositionStays set to false, the position set above is kept as the local
        	// position, so it acts as an offset from the parent.
        	go.transform.SetParent(parent, false);
        	
        	return go;
        }
    }
}
