/*
 * Carries the rewards, the localization key of the header title and an optional close callback for
 * MultipleRewardPopup. The popup passes the key to Localize.Text and invokes the callback from its
 * Close when it is not null.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    using ElroRia.Hellraiser.RewardSystem.VOs;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using System;

    /// <summary>
    /// Multiple reward vo
    /// </summary>
    public class MultipleRewardPopupVO : IViewPropertiesVO
    {
        public MultipleRewardPopupVO(ConsolidatedRewardVO consolidatedRewards, string titleLocaKey, Action onCloseCallback = null)
        {
            this.ConsolidatedRewards = consolidatedRewards;
            this.OnCloseCallback = onCloseCallback;
            this.TitleLocaKey = titleLocaKey;
        }

        public ConsolidatedRewardVO ConsolidatedRewards { get; private set; }

        public Action OnCloseCallback { get; private set; }

        public string TitleLocaKey { get; private set; }
    }
}
