/*
 * Level and XP values for a progress bar, together with an XP gain amount, a max-level text id and
 * an animation switch.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public struct ProgressBarWithExtraVO
    {
        public int currentLevel;
        public int maxLevel;
        public int currentXp;
        public int xpForNextLevel;
        public int xpIncrease;
        public string maxLevelTextId;
        public bool animate;
    }
}
