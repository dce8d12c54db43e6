/*
 * Loads effect prefabs from the "vfx" asset bundle and spawns pooled effect instances. Every
 * InstantiateEffect overload ends in the position-based one. The settings-source overload picks
 * the prefab and anchor and can swap in flipped variants. The VO overload turns
 * staysAtStartingPosition into "don't attach". The anchor overload turns an anchor transform into
 * position, rotation, scale and an optional parent. The core overload creates a pool for the
 * prefab's name on first use, takes an instance from it, then calls Init and StartEffect in that
 * order.
 */
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling
{
    public static class EffectsHelper
    {
        /// <summary>
        /// Name of the overpower effect prefab. It is a writable static field, so any assignment
        /// changes the name seen by every later reader.
        /// </summary>
        public static string OverpowerEffectPrefabName = "overpower_vfx";

        /// <returns>Null if prefab name is null or empty</returns>
        public static GameObject GetEffectPrefab(string prefabName)
        {
            if (string.IsNullOrEmpty(prefabName))
            {
                LoggerUtil.LogError(LoggerTags.CombatActors, "GetEffectPrefab: No prefab name!");
                return null;
            }

            // Asks the asset bundle model for the named GameObject with "vfx" as the second
            // argument, and hands the result back without checking it.
            var spriteFx = Things.Get<AssetBundleModel>().Get<GameObject>(prefabName, "vfx");

            return spriteFx;
        }

        public static BaseEffectController InstantiateEffect(GameObject prefab, Vector3 position, Quaternion? rotation,
            Vector3? localScale, Transform attachToTransform,
            Actor targetActor, bool flipXAxis = false)
        {
            IPoolModel poolModel = Things.Get<IPoolModel>();
            // Pools are keyed by prefab name, so two different prefabs with the same name would
            // share one pool.
            string poolName = prefab.name;

            // The pool is created lazily, on the first request for this prefab name.
            if (!poolModel.Has(poolName))
                poolModel.CreatePool(prefab, true);

            GameObject go = poolModel.Get(poolName);

            // The instance is renamed to its pool key, so code that reads go.name later sees the
            // prefab name.
            go.name = poolName;

            // The prefab needs a BaseEffectController on its root. If it has none, GetComponent
            // returns null and the Init call below throws.
            var effectController = go.GetComponent<BaseEffectController>();

            // Init has to run before StartEffect, so the effect starts at its final position,
            // rotation, scale and parent.
            effectController.Init(position, rotation, localScale, attachToTransform, targetActor, flipXAxis);

            effectController.StartEffect();

            return effectController;
        }

        public static BaseEffectController InstantiateEffect(GameObject prefab, Transform anchor, Actor targetActor, bool attachToAnchor = false, bool flipXAxis = false, Vector3? offsetPosition = null)
        {
            // The offset is added in world space and ignores the anchor's rotation. An anchor at
            // (1, 2, 0) with offset (0, 0.5, 0) gives (1, 2.5, 0) however the anchor is turned.
            var effectPosition = anchor.position + (offsetPosition.HasValue ? offsetPosition.Value : Vector3.zero);

            // Uses the anchor's localScale, not its world scale. The anchor becomes the parent
            // only when attachToAnchor is true, otherwise null is passed.
            var effectController = InstantiateEffect(prefab, effectPosition, anchor.rotation, anchor.localScale, attachToAnchor ? anchor : null, targetActor, flipXAxis);

            return effectController;
        }

        public static BaseEffectController InstantiateEffect(BaseEffectVO effectToPlay, Transform anchor, Actor targetActor, bool flipXAxis = false)
        {
            // When staysAtStartingPosition is true the effect is not attached, so it stays where
            // it spawned while the anchor moves.
            return InstantiateEffect(effectToPlay.effectPrefab, anchor, targetActor, !effectToPlay.staysAtStartingPosition, flipXAxis, effectToPlay.OffsetPositionFromRoot);
        }

        public static BaseEffectController InstantiateEffect(IEffectSettingsSource effectSettingsSource, Actor targetActor)
        {
            // The anchor is looked up before the prefab checks, so the lookup runs even when the
            // method then returns null.
            var effectAnchor = targetActor.EffectsManagerComponent.GetAnchor(effectSettingsSource.AnchorName);
            
            var effectPrefab = effectSettingsSource.VfxPrefab;

            // Uses Unity's implicit bool, so a null or destroyed prefab or anchor returns null
            // quietly, with no log.
            if (!effectPrefab)
                return null;

            if (!effectAnchor)
                return null;

            // When flipping, each flipped variant replaces the normal one only if it exists. The
            // flipped prefab needs to be set; the flipped anchor needs a non-empty name that
            // resolves to a transform.
            if (effectSettingsSource.FlipXAxis)
            {
                if (effectSettingsSource.FlippedVfxPrefab)
                    effectPrefab = effectSettingsSource.FlippedVfxPrefab;

                Transform tempEffectAnchor = null;
                if (!string.IsNullOrEmpty(effectSettingsSource.FlippedAnchorName))
                    tempEffectAnchor = targetActor.EffectsManagerComponent.GetAnchor(effectSettingsSource.FlippedAnchorName);

                if (tempEffectAnchor != null)
                    effectAnchor = tempEffectAnchor;
            }

            // Here the flip is carried only by the swapped prefab and anchor. The flipXAxis
            // argument keeps its default of false and no offset is passed.
            return InstantiateEffect(effectPrefab, effectAnchor, targetActor, effectSettingsSource.AttachEffectToAnchor);
        }
    }
}
