/*
 * Shows a titled progress panel: SetInfo localizes the title and the current and max level
 * numbers, then passes the same values on to a ProgressBarWithExtraWidget that animates the bar.
 * The bar is fetched lazily, so SetInfo and ResetLevel work whichever runs first.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    using global::Core.Localization;
    using TMPro;
    using UnityEngine;
    using ElroRia.UserInterface.Widgets;
    
    public class ProgressBarWithExtraWithInfoWidget : Widget
    {
        [SerializeField]
        private TextMeshProUGUI title;
        
        [SerializeField]
        private TextMeshProUGUI currentLevel;
        
        [SerializeField]
        private TextMeshProUGUI maxLevel;
        
        private ProgressBarWithExtraWidget progressBarWithExtra;

        public void SetInfo(ProgressBarWithExtraVO pInfo, string pTitleLocaId)
        {
            this.GetProgressBar();
            
            this.title.text = Localize.Text(pTitleLocaId);
            this.currentLevel.text = Localize.Number(pInfo.currentLevel);
            this.maxLevel.text = Localize.Number(pInfo.maxLevel);
            
            this.progressBarWithExtra.SetInfo(pInfo);
        }

        public void KillAnimations()
        {
            this.progressBarWithExtra.KillAnimations();
        }
        
        public void ResetLevel()
        {
            this.GetProgressBar();
            this.progressBarWithExtra.ResetLevel();
        }

        /// <summary>
        /// Looks the bar up once through GetWidgetInstance and keeps it in the field for later
        /// calls.
        /// </summary>
        private void GetProgressBar()
        {
            if (this.progressBarWithExtra == null)
                this.progressBarWithExtra = this.GetWidgetInstance<ProgressBarWithExtraWidget>();
        }
    }
}
