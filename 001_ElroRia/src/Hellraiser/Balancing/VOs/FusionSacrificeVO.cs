/*
 * Exposes the balancing values of one fusion sacrifice entry, together with a star count supplied
 * by the caller.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.Balancing.VOs
{
    public class FusionSacrificeVO
    {
        protected BalancingFusionSacrifice balData;

        public FusionSacrificeVO (BalancingFusionSacrifice balData, int star)
        {
            this.balData = balData;
            Stars = star;
        }

        /// <summary>
        /// Stars comes from the constructor argument and is held separately from SacrificeStar,
        /// which is read from the balancing entry.
        /// </summary>
        public int Stars { get; protected set; }

        /// <summary>
        /// Each property reads balData on access, so a null entry only throws when a property is
        /// read, not at construction.
        /// </summary>
        public int SacrificeStar
        {
            get{ return balData.stars; }
        }

        public float SucessChance
        {
            get{ return balData.successChance; }
        }

        public int BonusChance
        {
            get{ return balData.bonusChance; }
        }
    }
}
