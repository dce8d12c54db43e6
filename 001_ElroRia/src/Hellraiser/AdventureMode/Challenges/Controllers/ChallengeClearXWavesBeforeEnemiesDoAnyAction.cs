/*
 * Tracks enemy actions per wave through the shared SkillUsed and WaveEnded callbacks and compares
 * the number of quiet waves with Challenge.Amount.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    /// <summary>
    /// Counts waves in which no enemy used NormalAttack, Skill1 or Skill2.
    /// </summary>
    public class ChallengeClearXWavesBeforeEnemiesDoAnyAction : BaseChallenge
    {
        private int wavesWithoutEnemyAction;
        /// <summary>
        /// Set by an enemy action and cleared at every wave end.
        /// </summary>
        private bool enemyPerformedActionThisWave;

        public override bool IsFulfilled()
        {
            // With Amount 2, the waves quiet, active, quiet give a count of 2, so the challenge is
            // fulfilled. With Amount 0 it is fulfilled from the start.
            return wavesWithoutEnemyAction >= Challenge.Amount;
        }

        private void SkillUsed(EActorType actorType, ActorDataModel ActorDataModel, Skill skill, ESkillAssignment arg4)
        {
            if (actorType == EActorType.Enemy)
            {
                // Only these three assignments count as actions. Other skill assignments by
                // enemies leave the flag alone.
                if (arg4 == ESkillAssignment.NormalAttack ||
                    arg4 == ESkillAssignment.Skill1 ||
                    arg4 == ESkillAssignment.Skill2)
                {
                    enemyPerformedActionThisWave = true;
                }
            }
        }

        /// <summary>
        /// waveIndex is not read. Each WaveEnded call counts once, so the same wave reported twice
        /// would be counted twice.
        /// </summary>
        private void WaveEnded(int waveIndex)
        {
            if (!enemyPerformedActionThisWave)
                wavesWithoutEnemyAction++;

            enemyPerformedActionThisWave = false;
        }


        protected override void AddListeners()
        {
            _challengesCallbacks.SkillUsed += SkillUsed;
            _challengesCallbacks.WaveEnded += WaveEnded;
        }

        protected override void RemoveListeners()
        {
            _challengesCallbacks.SkillUsed -= SkillUsed;
            _challengesCallbacks.WaveEnded -= WaveEnded;
        }
    }
}
