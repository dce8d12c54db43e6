using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.VOs
{
    /// <summary>
    /// Payload of a fusion request: the hero to fuse, the server ids of its sacrifices and the
    /// hard currency compensation the player expects.
    /// </summary>
    public class FusionVO
    {
        public FusionVO(int heroToFuse, List<int> heroesToSacrifice, Currency expectedHc1Compensation)
        {
            HeroToFuse = heroToFuse;
            HeroesToSacrifice = heroesToSacrifice;
            ExpectedHc1Compensation = expectedHc1Compensation;
        }

        public int HeroToFuse { get; private set; }

        public List<int> HeroesToSacrifice { get; private set; }

        public Currency ExpectedHc1Compensation { get; private set; }
    }
}
