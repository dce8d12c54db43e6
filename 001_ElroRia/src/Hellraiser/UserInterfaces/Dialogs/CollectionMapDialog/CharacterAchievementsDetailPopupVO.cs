/*
 * Carries the popup's opening arguments: the collector to show, the dialog it was opened from
 * (which decides whether the arrow buttons are hidden), and an optional star level, where -1 means
 * none.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using RockyCore.UserInterfaces.VOs;

    public class CharacterAchievementsDetailPopupVO : IViewPropertiesVO
    {
        public CharacterAchievementsDetailPopupVO(string collectorID, UIAssetDescriptionVO openFrom, int pStarsToOpen = -1)
        {
            CollectorID = collectorID;
            OpenFrom = openFrom;
            starsToOpen = pStarsToOpen;
        }

        public string CollectorID { get; private set; }

        public int starsToOpen { get; private set; }

        public UIAssetDescriptionVO OpenFrom { get; private set; }
    }
}
