/*
 * Shows the bar's text as a localized percentage of xpIncrease divided by 100, so 150 passes 1.5.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class InstantUpgradeProgressBarWithExtraWidget : ProgressBarWithExtraWidget
    {
        protected override void SetText(ProgressBarWithExtraVO pInfo)
        {
            progressText.text = global::Core.Localization.Localize.Percentage(pInfo.xpIncrease / 100.0f);
        }
    }
}
