using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.VOs
{
    /// <summary>
    /// Payload of a chaos merge request: the two heroes to combine and the hard currency cost the
    /// player expects.
    /// </summary>
    public class CombinationVO
    {
        public CombinationVO(int heroToCombine1, int heroToCombine2, Currency expectHC1Cost)
        {
            HeroToCombine1 = heroToCombine1;
            HeroToCombine2 = heroToCombine2;
            ExpectHC1Cost = expectHC1Cost;
        }

        public int HeroToCombine1 { get; private set; }

        public int HeroToCombine2 { get; private set; }

        public Currency ExpectHC1Cost { get; private set; }
    }
}
