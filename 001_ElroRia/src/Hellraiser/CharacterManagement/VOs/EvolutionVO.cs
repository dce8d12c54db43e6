using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.CharacterManagement.VOs
{
    /// <summary>
    /// Payload of an evolution request: the hero to evolve, the heroes sacrificed for it and the
    /// hard currency compensation the player expects.
    /// </summary>
    public class EvolutionVO
    {
        public EvolutionVO(int heroEvolution1, List<ActorDataModel> sacrifices, Currency expectedHc1Compensation)
        {
            HeroEvolution1 = heroEvolution1;
            Sacrifices = sacrifices;
            ExpectedHc1Compensation = expectedHc1Compensation;
        }

        public int HeroEvolution1 { get; private set; }

        public List<ActorDataModel> Sacrifices { get; private set; }

        public Currency ExpectedHc1Compensation { get; private set; }
    }
}
