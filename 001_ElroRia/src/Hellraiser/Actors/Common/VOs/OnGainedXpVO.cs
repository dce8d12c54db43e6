/*
 * Reports an XP gain on one progression track, with the old and new level plus NewXp and
 * NextLevelXp.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.Common.VOs
{
    public struct OnGainedXpVO
    {
        public ELevelLikeThing Type;
        public int OldLevel;
        public int NewLevel;
        public int NewXp;
        public int NextLevelXp;
    }
}
