/*
 * Wraps an instant upgrade progress bar child with a localized title and passes SetInfo,
 * ResetLevel and KillAnimations on to it. The child is found lazily on first use. KillAnimations
 * does not look it up itself, so it relies on SetInfo or ResetLevel having run first.
 */
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class InstantUpgradeProgressBarWithExtraWithInfoWidget : Widget
    {
        [SerializeField] private TextMeshProUGUI title;

        private InstantUpgradeProgressBarWithExtraWidget progressBarWithExtra;

        public void SetInfo(ProgressBarWithExtraVO pInfo, string pTitleLocaId)
        {
            GetProgressBar();

            this.title.text = global::Core.Localization.Localize.Text(pTitleLocaId);

            progressBarWithExtra.SetInfo(pInfo);
        }

        public void KillAnimations()
        {
            progressBarWithExtra.KillAnimations();
        }

        public void ResetLevel()
        {
            GetProgressBar();

            progressBarWithExtra.ResetLevel();
        }

        /// <summary>
        /// Looks up the child only while the cached field is null, so repeated calls reuse the
        /// first instance found.
        /// </summary>
        private void GetProgressBar()
        {
            if (progressBarWithExtra == null)
            {
                progressBarWithExtra = GetWidgetInstance<InstantUpgradeProgressBarWithExtraWidget>();
            }
        }
    }
}
