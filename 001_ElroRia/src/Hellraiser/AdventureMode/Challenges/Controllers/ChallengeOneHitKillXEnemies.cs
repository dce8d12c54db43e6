/*
 * Counts enemies brought from full life to zero or below by a single damage event, using the
 * HeroTookDamage callback, which also reports enemy damage.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Net.Generated.AdventureMode;
using ElroRia.Hellraiser.SkillSystem;
using UnityEngine;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallengeOneHitKillXEnemies : BaseChallenge
    {
        private int oneShootedEnemies;


        public override bool IsFulfilled()
        {
            return oneShootedEnemies >= Challenge.Amount;
        }

        private void HeroTookDamage(EActorType type, float lifeBefore, float damage, float maxLife)
        {
            if (type == EActorType.Enemy)
            {
                var lifeAfterDamage = lifeBefore - damage;
                // With maxLife 100: lifeBefore 100 and damage 100 leaves 0, which counts;
                // lifeBefore 99 never counts. The source of the damage is not checked.
                if (lifeBefore >= maxLife && lifeAfterDamage <= 0)
                {
                    oneShootedEnemies++;
                }
            }
        }

        protected override void AddListeners()
        {
            _challengesCallbacks.HeroTookDamage += HeroTookDamage;
        }

        protected override void RemoveListeners()
        {
            _challengesCallbacks.HeroTookDamage -= HeroTookDamage;
        }
    }
}
