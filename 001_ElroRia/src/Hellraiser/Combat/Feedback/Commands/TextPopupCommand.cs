/*
 * Shows a floating text label, such as a status or level-up notice, at an anchor on an actor when
 * TextPopupSignal fires. Execute picks a prefab description by effect type, creates a pool for it
 * the first time, then takes a label from the pool. ShowFeedback places the label at the actor's
 * matching anchor child or at an offset, can replace its text with a localized string, and hooks
 * the animator's exit callback. When the animation ends, Reset restores the colours and returns
 * the label, and the prefab's own text is put back. Unlike damage labels, these labels are never
 * merged.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Combat.Feedback.Components;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using TMPro;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Combat.Feedback.Commands
{
    public class TextPopupSignal : Signal<TextPopupVO>
    {
    }

    public class TextPopupCommand : Command
    {
        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public IPoolModel PoolModel { get; set; }

        [Inject]
        public TextPopupVO TextPopupVO { get; set; }

        public override void Execute()
        {
            UIAssetDescriptionVO prefabVO = GetPrefabVO(TextPopupVO.EffectType);

            // Pool names come from the description's name, so the asset bundle is read only when
            // no pool with that name exists yet.
            if (PoolModel.Has(prefabVO.name) == false)
            {
                GameObject prefab = AssetBundleModel.Get<GameObject>(prefabVO.path);

                // A wrong mapping is only logged; the loaded prefab is still pooled.
                if (prefabVO.name != prefab.name)
                {
                    LoggerUtil.LogWarning(LoggerTags.CombatFeedback, "The given mapping has an error: feedback type '{0}' does not belong to prefab '{1}'.",
                        TextPopupVO.EffectType, prefab.name);
                }

                PoolModel.CreatePool(prefab);
            }

            ShowFeedback(prefabVO);
        }

        private Vector3 GetPosition(Transform actorTran, EFeedbackEffectType type)
        {
            // GetComponentsInChildren includes actorTran itself, and the first transform whose
            // name equals the anchor wins; for a Stunned effect that is a transform named
            // TextPopup_Action.
            string anchorName = FeedbackHelper.GetAnchorName(type);
            Transform[] childTransforms = actorTran.GetComponentsInChildren<Transform>();
            for (int i = 0; i < childTransforms.Length; i++)
            {
                Transform child = childTransforms[i];
                if (child.name.Equals(anchorName))
                {
                    return child.position;
                }
            }

            // Without a matching anchor the text sits 0.5 units above the actor root and 2 back on
            // z.
            return actorTran.position + TEXT_OFFSET;
        }

        private UIAssetDescriptionVO GetPrefabVO(EFeedbackEffectType effectType)
        {
            UIAssetDescriptionVO prefabVO;
            // Types missing from this table, such as SimpleDamage or Heal, fall back to the
            // Default description.
            bool containsType = FEEDBACK_PREFABS.TryGetValue(effectType, out prefabVO);

            if (containsType == false)
            {
                prefabVO = FEEDBACK_PREFABS[EFeedbackEffectType.Default];
            }

            return prefabVO;
        }

        private void ShowFeedback(UIAssetDescriptionVO assetDescription)
        {
            GameObject feedbackLabel = PoolModel.Get(assetDescription.name);

            // position
            Vector3 position = GetPosition(TextPopupVO.ActorParent, TextPopupVO.EffectType);
            feedbackLabel.transform.position = position;
            feedbackLabel.transform.rotation = Quaternion.LookRotation(UnityEngine.Camera.main.transform.forward);

            TextMeshPro textMesh = feedbackLabel.GetComponentInChildren<TextMeshPro>();
            Color vertColor = textMesh.color;
            VertexGradient gradientColors = textMesh.colorGradient;

            // The prefab's own text is kept so it can be put back after Reset empties it, and a
            // popup with no Text shows this text.
            string prefabText = textMesh.text;

            // A null or empty Text keeps the prefab text; any other value is passed to
            // Localize.Text as a key.
            if (!string.IsNullOrEmpty(TextPopupVO.Text))
            {
                textMesh.text = Localize.Text(TextPopupVO.Text);
            }

            Animator animator = feedbackLabel.GetComponent<Animator>();
            AnimationCallbackSMB smb = animator.GetBehaviour<AnimationCallbackSMB>();

            // The handler clears itself before resetting so it runs once, and it restores
            // prefabText after Reset so the pooled label is ready for its next use.
            smb.OnStateExitComplete += (animator1, stateInfo, layerIndex) =>
            {
                smb.OnStateExitComplete = null;
                Reset(assetDescription.name, feedbackLabel, textMesh, vertColor, gradientColors, animator1);
                textMesh.text = prefabText;
            };
        }

        private void Reset(string poolName, GameObject label, TextMeshPro textMesh, Color vertColor, VertexGradient gradientColors, Animator animator)
        {
            textMesh.color = vertColor;
            textMesh.colorGradient = gradientColors;
            textMesh.text = string.Empty;
            animator.StopPlayback();

            // The label is returned under the same name it was taken from, so it goes back to the
            // pool that served it.
            PoolModel.Return(poolName, label);
        }

        public static readonly Vector3 TEXT_OFFSET = new Vector3(0, 0.5f, -2f);

        /// <summary>
        /// Revived reuses the level-up asset, and FeedbackHelper also gives both types the same
        /// anchor.
        /// </summary>
        private static readonly Dictionary<EFeedbackEffectType, UIAssetDescriptionVO> FEEDBACK_PREFABS = new Dictionary<EFeedbackEffectType, UIAssetDescriptionVO>
        {
            { EFeedbackEffectType.Default, AssetsNames.DEFAULT_FEEDBACK_TEXT },
            { EFeedbackEffectType.ExtraAttack, AssetsNames.EXTRA_ATTACK_FEEDBACK_TEXT },
            { EFeedbackEffectType.LevelUp, AssetsNames.LEVEL_UP_FEEDBACK_TEXT },
            { EFeedbackEffectType.RetaliationAttack, AssetsNames.RETALIATION_FEEDBACK_TEXT },
            { EFeedbackEffectType.Blinded, AssetsNames.BLINDED_FEEDBACK_TEXT },
            { EFeedbackEffectType.Silenced, AssetsNames.SILENCED_FEEDBACK_TEXT },
            { EFeedbackEffectType.Stunned, AssetsNames.STUNNED_FEEDBACK_TEXT },
            { EFeedbackEffectType.DebuffImmune, AssetsNames.IMMUNE_FEEDBACK_TEXT },
            { EFeedbackEffectType.Prey, AssetsNames.PREY_FEEDBACK_TEXT },
            { EFeedbackEffectType.Frozen, AssetsNames.FROZEN_FEEDBACK_TEXT },
            { EFeedbackEffectType.Revived, AssetsNames.LEVEL_UP_FEEDBACK_TEXT },
        };
    }
}
