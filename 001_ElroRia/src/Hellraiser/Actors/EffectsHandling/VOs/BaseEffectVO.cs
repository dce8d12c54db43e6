/*
 * Serializable effect positioning data. effectPrefab is excluded from serialization, so it is null
 * after loading until code assigns it.
 */
using System;
using UnityEngine;


namespace ElroRia.Hellraiser.Actors.EffectsHandling.VOs
{
    [Serializable]
    public class BaseEffectVO
    {
        public string effectObjectPath;
        [NonSerialized]
        public GameObject effectPrefab;
        [Header("Positioning")]
        public bool staysAtStartingPosition;
        /// <summary>
        /// EffectsHelper adds this to the anchor position in world space.
        /// </summary>
        public Vector3 OffsetPositionFromRoot;
        public string anchorName = string.Empty;
    }
}
