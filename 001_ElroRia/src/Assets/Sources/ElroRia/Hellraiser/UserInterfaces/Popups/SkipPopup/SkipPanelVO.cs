/*
 * Carries what a skip panel is opened with: the localization key for its button text and the
 * action to run after its skip button is pressed.
 */
using System;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace Assets.Sources.ElroRia.Hellraiser.UserInterfaces.Popups.SkipPopup
{
    internal struct SkipPanelVO : IViewPropertiesVO
    {
        public IViewController PreviousView { get; private set; }

        public Action OnSkipButtonAction { get; private set; }

        public string LocaKey { get; private set; }

        /// <summary>
        /// Chaining to this() is needed so the struct's auto-properties are all assigned before
        /// use; PreviousView is left at null.
        /// </summary>
        public SkipPanelVO(Action OnSkipButtonAction, string locaKey) : this()
        {
            this.OnSkipButtonAction = OnSkipButtonAction;
            LocaKey = locaKey;
        }
    }
}
