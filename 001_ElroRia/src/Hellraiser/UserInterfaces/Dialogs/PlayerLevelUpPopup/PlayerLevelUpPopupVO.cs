/*
 * Carries what the level-up popup needs: the consolidated rewards to show and the level the
 * count-up starts from, both set once in the constructor.
 */
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PlayerLevelUpPopup
{
    public class PlayerLevelUpPopupVO : IViewPropertiesVO
    {
        public PlayerLevelUpPopupVO(ConsolidatedRewardVO consolidatedRewards, long initialLevel)
        {
            ConsolidatedRewards = consolidatedRewards;
            InitialPlayerLevel = initialLevel;
        }
        
        public ConsolidatedRewardVO ConsolidatedRewards { get; private set; }
        public long InitialPlayerLevel { get; private set; }
    }
}
