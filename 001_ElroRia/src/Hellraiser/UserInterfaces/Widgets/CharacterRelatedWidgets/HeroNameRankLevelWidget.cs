/*
 * Sets a hero's name, rank and current and max LEVEL labels from an ActorDataModel, with both
 * levels formatted by Localize.Number.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class HeroNameRankLevelWidget : Widget
    {
        [SerializeField] private TextMeshProUGUI characterName;
        [SerializeField] private TextMeshProUGUI characterRank;
        [SerializeField] private TextMeshProUGUI currentLevel;
        [SerializeField] private TextMeshProUGUI maxLevel;

        public void SetInfo(ActorDataModel pActorData)
        {
            characterName.text = pActorData.Name;
            // The rank text is shown only when the UPGRADE level is above zero and is cleared
            // otherwise, so a previous hero's rank does not remain.
            if (pActorData.GetLevel(Actors.Common.Enums.ELevelLikeThing.UPGRADE) > 0)
            {
                characterRank.text = pActorData.Rank;
            }
            else
            {
                characterRank.text = string.Empty;
            }
            this.currentLevel.text = global::Core.Localization.Localize.Number(pActorData.GetLevel(Actors.Common.Enums.ELevelLikeThing.LEVEL));
            this.maxLevel.text = global::Core.Localization.Localize.Number(pActorData.GetMaxLevel(Actors.Common.Enums.ELevelLikeThing.LEVEL));
        }
    }
}
