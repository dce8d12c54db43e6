/*
 * Carries whether the pause popup offers quitting combat; PausePopup reads CanQuitGame in
 * Initialize.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PauseDialog
{
    class PausePopupVO : IViewPropertiesVO
    {
        public PausePopupVO(bool pCanQuitGame)
        {
            CanQuitGame = pCanQuitGame;
        }

        public bool CanQuitGame { get; private set; }
    }
}
