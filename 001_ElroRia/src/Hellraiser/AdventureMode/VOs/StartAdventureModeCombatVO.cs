using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Combat.Controllers;

namespace ElroRia.Hellraiser.AdventureMode.VOs
{
    /// <summary>
    /// Settings for starting an adventure-mode combat on the stage at StageAddress, with the
    /// player's toggles and the expected spend.
    /// </summary>
    public class StartAdventureModeCombatVO
    {
        public StageAddress StageAddress;

        public bool AutoSkillEnabled;

        public bool DoubleTimeEnabled;

        /// <summary>
        /// Currency we expect to be spent for performing the adventure mode combat, mainly because of the usage of
        /// score boosters.
        /// </summary>
        public Currency Hc1ExpectedAmount;
        
    }
}
