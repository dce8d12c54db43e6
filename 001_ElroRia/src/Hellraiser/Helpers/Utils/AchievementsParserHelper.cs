using System.Collections;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Quests.Models;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    /// <summary>
    /// Reads an achievement's id, "achievement.COLLECTORSID.ORDER": the order is the last
    /// dot-separated part and the collector id the one before it. Gives the replacements for the
    /// achievement's description text.
    /// </summary>
    public class AchievementsParserHelper
    {
        public AchievementsParserHelper(ActiveQuestVO achievement, ActorsBalancingModel actorsBalancingModel)
        {
            // {NAME} is the hero the achievement belongs to, {MAX_VALUE} the target count and
            // {STR} the inline star icon, as in the quest descriptions.
            DescriptionParams = new Hashtable
            {
                { "{NAME}", actorsBalancingModel.GetCharacterLocalizedName(ParseCollectordId(achievement.Id)) },
                { "{MAX_VALUE}", achievement.MaxCount },
                { "{STR}", "<sprite name=inline_icons_star>" }
            };
        }

        public Hashtable DescriptionParams { get; private set; }

        public static string ParseCollectordId(string achievementId)
        {
            string[] idSplit = achievementId.Split('.');
            return idSplit[idSplit.Length - 2];
        }
    }
}
