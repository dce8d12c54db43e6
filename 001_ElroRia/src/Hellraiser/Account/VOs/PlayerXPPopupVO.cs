using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.Account.VOs
{
    /// <summary>
    /// Level and XP before and after an XP update, for the XP bar animation.
    /// </summary>
    public class PlayerXPPopupVO : IViewPropertiesVO
    {
        public PlayerXPPopupVO(long pInitialLevel, long pNewLevel, long pNewXP, long pOldXP)
        {
            InitialLevel = pInitialLevel;
            NewLevel = pNewLevel;
            NewXP = pNewXP;
            oldXP = pOldXP;
        }

        public long InitialLevel { get; private set; }

        public long NewLevel { get; private set; }

        public long NewXP { get; private set; }

        public long oldXP { get; private set; }
    }
}
