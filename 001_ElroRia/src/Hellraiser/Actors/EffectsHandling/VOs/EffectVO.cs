/*
 * Adds an event name to the base effect data. isPassive is runtime-only and is never serialized.
 */
using System;
using UnityEngine;


namespace ElroRia.Hellraiser.Actors.EffectsHandling.VOs
{
    [Serializable]
    public class EffectVO : BaseEffectVO
    {
        [Header("Event")]
        public string eventName;
        [NonSerialized]
        public bool isPassive;
    }
}
