/*
 * Supplies a VFX prefab and an anchor name, each with a flipped variant, plus flags for attaching
 * the effect to the anchor and flipping it on the X axis.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.EffectsHandling
{
    public interface IEffectSettingsSource
    {
        GameObject VfxPrefab { get; }
        GameObject FlippedVfxPrefab { get; }
        bool AttachEffectToAnchor { get; }
        bool FlipXAxis { get; }
        string AnchorName { get; }
        string FlippedAnchorName { get; }
    }
}
