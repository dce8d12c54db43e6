/*
 * At combat end, counts heroes who are not alive and passes if that number is strictly below
 * Challenge.Amount.
 */
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallengeDontLoseXHeroes : BaseChallenge
    {
        private bool isFulfilled;

        public override bool IsFulfilled()
        {
            return isFulfilled;
        }

        private void OnCombatEnded(CombatModel combatModel)
        {
            var maxHeroes = combatModel.Heroes.Count;
            var aliveHeroes = combatModel.Heroes.AliveCount();
            var heroesKilledInCurrentBattle = maxHeroes - aliveHeroes;
            // With Amount 2 and 4 heroes: 3 alive means 1 lost, which passes; 2 alive means 2
            // lost, which fails. With Amount 0 it can never pass.
            isFulfilled = heroesKilledInCurrentBattle < Challenge.Amount;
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
