using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallangeDefeatStageFasterThanXTime : BaseChallenge
    {
        private bool _isFulfilled;
        
        public override bool IsFulfilled()
        {
            return _isFulfilled;
        }

        private void OnCombatEnded(CombatModel combatModel)
        {
            // The limit is inclusive and the stage must be won: with Time 60, a battle won in
            // exactly 60 seconds passes. The result is false until combat ends.
            _isFulfilled = combatModel.IsVictory && combatModel.BattleDurationInSeconds() <= Challenge.Time;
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
