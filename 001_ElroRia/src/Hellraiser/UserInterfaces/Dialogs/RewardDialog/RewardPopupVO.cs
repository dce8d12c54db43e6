/*
 * Carries the rewards for RewardPopup to display and an optional callback, which RewardPopup.Close
 * invokes when it is not null. Both values are set only by the constructor.
 */
using System;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    public class RewardPopupVO : IViewPropertiesVO
    {
        public RewardPopupVO(RewardViewVO reward, Action onCloseCallback = null)
        {
            RewardViewVo = reward;
            OnCloseCallback = onCloseCallback;
        }

        public RewardViewVO RewardViewVo { get; private set; }
        
        public Action OnCloseCallback { get; private set; }
    }
}
