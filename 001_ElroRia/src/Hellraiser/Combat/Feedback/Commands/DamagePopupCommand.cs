/*
 * Shows a floating damage number over a combat hit, and merges repeated hits with the same id and
 * effect type into one growing label. Execute maps the effect type to a prefab description and
 * builds an object pool for it the first time. It then takes a label either from ShortTermMemory,
 * when one is still animating, or from the pool. The label's DamageFeedbackData adds up the
 * damage, the text is rebuilt from that total and the animation starts again. When the animator's
 * exit callback fires, Reset restores the text colours, zeroes the total, returns the label to its
 * pool and drops it from memory.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Feedback.Models;
using ElroRia.Hellraiser.Combat.Feedback.VOs;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using TMPro;
using UnityEngine;
using strange.extensions.command.impl;
using Component = ElroRia.Hellraiser.Combat.Feedback.Components.DamageFeedbackData;

namespace ElroRia.Hellraiser.Combat.Feedback.Commands
{
    class DamagePopupCommand : Command
    {
        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public IPoolModel PoolModel { get; set; }

        [Inject]
        public DamagePopupVO Data { get; set; }

        [Inject]
        public IShortTermMemory ShortTermMemory { get; set; }

        public override void Execute()
        {
            UIAssetDescriptionVO prefabVO = GetPrefabVO(Data.Type);

            // Pools are keyed by the prefab description's name, so the prefab is loaded from the
            // asset bundle and pooled only the first time that name is seen.
            if (PoolModel.Has(prefabVO.name) == false)
            {
                GameObject prefab = AssetBundleModel.Get<GameObject>(prefabVO.path);

                // A mismatch only logs a warning; the pool is still created from the loaded
                // prefab.
                if (prefabVO.name != prefab.name)
                {
                    LoggerUtil.LogWarning(LoggerTags.CombatFeedback, "The given mapping has an error: feedback type '{0}' does not belong to prefab '{1}'.",
                        Data.Type, prefab.name);
                }

                PoolModel.CreatePool(prefab);
            }

            AnimateDamageEffect();
        }

        private UIAssetDescriptionVO GetPrefabVO(EFeedbackEffectType effectType)
        {
            UIAssetDescriptionVO prefabVO;
            // Types without an entry, for example ExtraAttack or LevelUp, fall back to the Default
            // description, so this lookup cannot miss as long as Default stays in the table.
            bool containsType = FEEDBACK_PREFABS.TryGetValue(effectType, out prefabVO);

            if (containsType == false)
            {
                prefabVO = FEEDBACK_PREFABS[EFeedbackEffectType.Default];
            }

            return prefabVO;
        }

        private void AnimateDamageEffect()
        {
            GameObject feedbackLabel;
            // found is true when GetFeedbackLabel had to create a new label from the pool, and
            // false when it reused one still stored in memory.
            bool found = GetFeedbackLabel(out feedbackLabel);

            // Captured before the animation moves the label, so Reset can put it back where this
            // popup placed it.
            Vector3 startPosition = feedbackLabel.transform.position;

            Component data = feedbackLabel.GetComponent<Component>();
            // Damage adds to whatever a reused label already holds; for example, hits of 3.2 and
            // then 4.5 under the same key give TotalDamage 7.7, which GetText shows as 8.
            data.TotalDamage += Data.Damage;

            TextMeshPro textMesh = feedbackLabel.GetComponentInChildren<TextMeshPro>();

            textMesh.text = GetText(data);

            // The current colours are captured so Reset can restore them after the animation has
            // changed them.
            Color vertColor = textMesh.color;
            VertexGradient gradientColors = textMesh.colorGradient;

            Animator animator = feedbackLabel.GetComponent<Animator>();
            AnimationCallbackSMB smb = animator.GetBehaviour<AnimationCallbackSMB>();

            // Id is an object, so + with the asset name string joins their text into a string key;
            // the same Id paired with the critical asset and with the block asset gives two keys,
            // so each effect type merges on its own.
            object labelId = Data.Id + GetAssetName(Data.Type);

            // The handler clears the delegate before resetting so it runs once; for a reused label
            // GetFeedbackLabel has already cleared the earlier handler, so only this latest one
            // fires.
            smb.OnStateExitComplete += (animator1, stateInfo, layerIndex) =>
            {
                smb.OnStateExitComplete = null;
                Reset(labelId, startPosition, textMesh, vertColor, gradientColors, animator1, GetAssetName(Data.Type));
            };

            // Only a newly created label is stored; a reused one is already in memory under the
            // same key.
            if (found == true && !ShortTermMemory.ContainsKey(labelId))
            {
                ShortTermMemory.Add(labelId, feedbackLabel);
            }
        }

        private string GetText(Component data)
        {
            // Critical and blocked hits get a localized, coloured and underlined heading above the
            // number, and every other type shows just the number; totals are rounded up with
            // Mathf.Ceil.
            switch (Data.Type)
            {
                case EFeedbackEffectType.CriticalDamage:
                    return "<size=2><color=#ff4444ff><u>" + Localize.Text("combat_feedback_critDamage") + "</u></color></size>" +
                            "\n" + Localize.Number(Mathf.Ceil(data.TotalDamage), 0);

                case EFeedbackEffectType.BlockDamage:
                    return "<size=2><color=#A3E0FF><u>" + Localize.Text("combat_feedback_blockDamage") + "</u></color></size>" +
                            "\n" + Localize.Number(Mathf.Ceil(data.TotalDamage), 0);

                default:
                    return Localize.Number(Mathf.Ceil(data.TotalDamage), 0);
            }
        }

        private bool GetFeedbackLabel(out GameObject feedbackLabel)
        {
            string labelId = Data.Id + GetAssetName(Data.Type);

            // TryFind yields null when no label with this key is still animating.
            feedbackLabel = ShortTermMemory.TryFind<GameObject>(labelId);
            var isNew = false;
            if (feedbackLabel == null)
            {
                feedbackLabel = CreateNewFeedbackGo();
                isNew = true;
            }
            else
            {
                var animator = feedbackLabel.GetComponent<Animator>();
                var behaviour = animator.GetBehaviour<AnimationCallbackSMB>();
                // Clearing the old exit handler stops the pending Reset from returning the label
                // to the pool while it is being reused, and Play restarts the state named
                // Animation from normalized time 0.
                behaviour.OnStateExitComplete = null;
                animator.Play(ANIMATION_HASH, -1, 0f);
            }
            return isNew;
        }

        private GameObject CreateNewFeedbackGo()
        {
            GameObject feedbackLabel = PoolModel.Get(GetAssetName(Data.Type));
            // New labels start at the hit position plus TEXT_OFFSET, which is 2 units up and 1
            // back on z, and are rotated to face the same way as the main camera.
            feedbackLabel.transform.position = Data.Position + TEXT_OFFSET;
            feedbackLabel.transform.rotation = Quaternion.LookRotation(UnityEngine.Camera.main.transform.forward);

            // The component that holds the damage total is added on first use if the pooled prefab
            // lacks it.
            if (feedbackLabel.GetComponent<Component>() == null)
            {
                feedbackLabel.AddComponent<Component>();
            }

            return feedbackLabel;
        }

        private void Reset(object labelId, Vector3 startPosition, TextMeshPro textMesh, Color vertColor, VertexGradient gradientColors, Animator animator, string poolName)
        {
            // If the key is no longer in memory, nothing is reset or returned here.
            GameObject label = ShortTermMemory.TryFind<GameObject>(labelId);
            if (label == null)
            {
                return;
            }

            label.transform.position = startPosition;
            textMesh.color = vertColor;
            textMesh.colorGradient = gradientColors;
            textMesh.text = string.Empty;
            animator.StopPlayback();

            Component data = label.GetComponent<Component>();
            // Zeroing the total stops the next use of this pooled label from starting with old
            // damage.
            data.TotalDamage = 0;

            // The label goes back to the pool under the asset name and its key is removed, so the
            // next hit with that key creates a fresh label.
            PoolModel.Return(poolName, label);
            ShortTermMemory.Remove(labelId);
        }

        private string GetAssetName(EFeedbackEffectType type)
        {
            UIAssetDescriptionVO prefabVO = GetPrefabVO(type);
            return prefabVO.name;
        }

        private static readonly Vector3 TEXT_OFFSET = new Vector3(0, 2f, -1f);

        private static readonly int ANIMATION_HASH = Animator.StringToHash("Animation");

        /// <summary>
        /// Covers the damage and heal effect types; any other type uses the Default prefab.
        /// </summary>
        private static readonly Dictionary<EFeedbackEffectType, UIAssetDescriptionVO> FEEDBACK_PREFABS = new Dictionary<EFeedbackEffectType, UIAssetDescriptionVO>
        {
            { EFeedbackEffectType.Default, AssetsNames.DEFAULT_FEEDBACK_TEXT },
            { EFeedbackEffectType.BlockDamage, AssetsNames.BLOCK_DAMAGE_FEEDBACK_TEXT },
            { EFeedbackEffectType.CriticalDamage, AssetsNames.CRIT_DAMAGE_FEEDBACK_TEXT },
            { EFeedbackEffectType.SimpleDamage, AssetsNames.DAMAGE_FEEDBACK_TEXT },
            { EFeedbackEffectType.Heal, AssetsNames.HEALING_FEEDBACK_TEXT },
        };
    }
}
