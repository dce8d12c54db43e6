/*
 * Carries one damage popup request: the effect type, the world position, the damage amount and an
 * id that, joined with the asset name, decides which hits merge into one label.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Feedback.VOs
{
    public class DamagePopupVO
    {
        public DamagePopupVO(EFeedbackEffectType type, Vector3 pos, float damage, object id)
        {
            Type = type;
            Id = id;
            Damage = damage;
            Position = pos;
        }

        public EFeedbackEffectType Type { get; private set; }
        public object Id { get; private set; }
        public Vector3 Position { get; private set; }
        public float Damage { get; private set; }
    }
}
