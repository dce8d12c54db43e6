/*
 * Holds data for one achievement row: its number, description id, current amount, total and XP to
 * collect. The constructor sets every property, and nothing else in the class changes them.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    public class AchievementEntryVO
    {
        public AchievementEntryVO(int number, string achievementDescriptionId, int achievementAmount, int achievementTotal, int xpToCollect)
        {
            AchievementNumber = number;
            DescriptionId = achievementDescriptionId;
            Amount = achievementAmount;
            Total = achievementTotal;
            Xp = xpToCollect;
        }

        public int AchievementNumber { get; private set; }
        public string DescriptionId { get; private set; }
        public int Amount { get; private set; }
        public int Total { get; private set; }
        public int Xp { get; private set; }
    }
}
