/*
 * Fills the XP panel from the actor's LEVEL values: the XP bar and label, the level as a
 * current-of-max ratio, and an optional fusion value taken from the UPGRADE level. When the
 * current level equals the max level, the bar is shown full with a localized max-level text
 * instead of an XP ratio.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.UserInterface.Widgets;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterXPWidget : Widget
    {
        [SerializeField] private Slider xpSlider;
        [SerializeField] private TextMeshProUGUI txtCurrentXP;
        [SerializeField] private TextMeshProUGUI txtCurrentLevelTitle;
        [SerializeField] private TextMeshProUGUI txtCurrentLevelValue;
        [SerializeField] private TextMeshProUGUI txtCurrentFusionValue;
        [SerializeField] private GameObject fusionPointsGameObject;

        public void Init(ActorDataModel ActorDataModel)
        {
            var currentLevel = ActorDataModel.GetLevel(ELevelLikeThing.LEVEL);
            var maxLevel = ActorDataModel.GetMaxLevel(ELevelLikeThing.LEVEL);
            var currentXp = ActorDataModel.GetXp(ELevelLikeThing.LEVEL);
            var xpForNextLevel = ActorDataModel.GetXpForLevelUp(ELevelLikeThing.LEVEL);

            // Update XP bar and label
            if (currentLevel == maxLevel)
            {
                // At max level the XP numbers are not shown and the slider is set to 1.
                txtCurrentXP.text = global::Core.Localization.Localize.Text("characterManagement_dialog_maxLevelReached");
                xpSlider.value = 1;
            }
            else
            {
                txtCurrentXP.text = LocalizeHelper.Ratio(currentXp, xpForNextLevel);
                // The slider is the current XP as a share of the XP needed for the next level, so
                // 250 of 1000 gives 0.25.
                xpSlider.value = (float)currentXp / xpForNextLevel;
            }

            // Update hero level label
            var currentLevelValueText = LocalizeHelper.Ratio(currentLevel, maxLevel);
            txtCurrentLevelValue.text = currentLevelValueText;

            var upgradeLevel = ActorDataModel.GetLevel(ELevelLikeThing.UPGRADE);
            // The fusion block appears only for an upgrade level above zero, with the number put
            // into the "{VALUE}" placeholder of the "basic_positive_number" text.
            if (upgradeLevel > 0)
            {
                fusionPointsGameObject.SetActive(true);
                txtCurrentFusionValue.text = global::Core.Localization.Localize.Text("basic_positive_number", new Hashtable { { "{VALUE}", upgradeLevel } });
            }
            else
            {
                fusionPointsGameObject.SetActive(false);
            }
        }
    }
}
