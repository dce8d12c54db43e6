/*
 * Serializable effect data extended with the actor event trigger it is tied to.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.VOs
{
    [Serializable]
    public class ActorEventEffectVO : EffectVO
    {
        public EActorEventTrigger ActorEvent;
    }
}
