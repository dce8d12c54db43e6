/*
 * Sums hero damage per wave and counts the waves that ended with a total of zero. The challenge is
 * fulfilled once that count reaches Challenge.Amount.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallengeClearXWavesWithoutTakingDamage : BaseChallenge
    {
        private int wavesWithoutTakingDamage;
        private float currentWaveDamageTaken;

        public override bool IsFulfilled()
        {
            return wavesWithoutTakingDamage >= Challenge.Amount;
        }

        private void HeroTookDamage(EActorType type, float lifeBefore, float  damage, float maxLife)
        {
            // Zero or negative damage values are ignored, so the per-wave sum can only grow.
            if (type == EActorType.Hero && damage > 0)
            {
                currentWaveDamageTaken += damage;
            }
        }

        private void WaveEnded(int waveIndex)
        {
            // With Amount 3, waves taking 0, 5, 0 and 0 damage count 3 and fulfil the challenge.
            // The sum is reset after each wave.
            if (currentWaveDamageTaken <= 0.0f)
                wavesWithoutTakingDamage++;

            currentWaveDamageTaken = 0.0f;
        }

        protected override void AddListeners()
        {
            _challengesCallbacks.HeroTookDamage += HeroTookDamage;
            _challengesCallbacks.WaveEnded += WaveEnded;
        }

        protected override void RemoveListeners()
        {
            _challengesCallbacks.HeroTookDamage -= HeroTookDamage;
            _challengesCallbacks.WaveEnded -= WaveEnded;
        }
    }
}
