/*
 * Holds one typed progress track: its current and maximum level, its current XP and the XP needed
 * for the next level. Clone returns a separate object with the same five field values.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
    public class LevelLikeThing
    {
        public ELevelLikeThing Type;
        public int Level;
        public int MaxLevel;
        public int Xp;
        public int XpForLevelUp;

        public LevelLikeThing()
        {
        }

        public LevelLikeThing Clone()
        {
            return new LevelLikeThing
            {
                Type = Type,
                Level = Level,
                MaxLevel = MaxLevel,
                Xp = Xp,
                XpForLevelUp = XpForLevelUp,
            };
        }
    }
}
