/*
 * Fulfilled when combat ends in victory. The flag reads false until CombatEndedCallback fires and
 * then holds the latest result.
 */
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallengeDefeatAllEnemies : BaseChallenge
    {
        private bool isFulfilled;

        public override bool IsFulfilled()
        {
            return isFulfilled;
        }

        private void OnCombatEnded(CombatModel combatModel)
        {
            isFulfilled = combatModel.IsVictory;
        }

        protected override void AddListeners()
        {
            _challengesCallbacks.CombatEndedCallback += OnCombatEnded;
        }

        protected override void RemoveListeners()
        {
            _challengesCallbacks.CombatEndedCallback -= OnCombatEnded;
        }
    }
}
