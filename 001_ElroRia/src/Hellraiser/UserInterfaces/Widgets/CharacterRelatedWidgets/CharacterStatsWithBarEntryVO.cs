/*
 * One stat row for a bar: base, upgrade and relic parts, a title and a maximum.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public struct CharacterStatsWithBarEntryVO
    {
        public int baseValue;
        public int upgradeValue;
        public int relicValue;
        public string title;
        public int maxValue;
    }
}
