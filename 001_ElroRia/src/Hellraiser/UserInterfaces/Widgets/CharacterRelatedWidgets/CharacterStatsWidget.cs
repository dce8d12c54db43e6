/*
 * Combines five child widgets into one stats panel: max level, XP, attributes, equipment and
 * skills. Each is turned on or off by a bit in ECharacterStatsPieces. InstantiateWidgets hides all
 * children in play mode, and Init caches them, which must happen before SetActorInformation.
 * SetActorInformation then enables each requested piece and calls its Init with the actor data.
 * Pieces that are left out stay hidden and are not initialized.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterStatsWidget : Widget
    {
        private CharacterMaxLevelWidget      maxLevelWidget;
        private CharacterXPWidget            characterXPWidget;
        private CharacterAttributesWidget    characterAttributesWidget;
        private CharacterEquipmentWidget     characterEquipmentWidget;
        private CharacterSkillsWidget        characterSkillsWidget;

        /// <summary>
        /// Caches the child widgets; the Show methods read these fields, so they stay null until
        /// this has run.
        /// </summary>
        public void Init()
        {
            maxLevelWidget = GetWidgetInstance<CharacterMaxLevelWidget>();
            characterXPWidget = GetWidgetInstance<CharacterXPWidget>();
            characterAttributesWidget = GetWidgetInstance<CharacterAttributesWidget>();
            characterEquipmentWidget = GetWidgetInstance<CharacterEquipmentWidget>();
            characterSkillsWidget = GetWidgetInstance<CharacterSkillsWidget>();
        }

        public override void InstantiateWidgets(List<WidgetHolder> parentWidgetHolders)
        {
            base.InstantiateWidgets(parentWidgetHolders);

            // The children are hidden only while the application is playing, so editor-time
            // instantiation leaves them visible. At runtime each child stays hidden until a flag
            // in SetActorInformation turns it on.
            if (UnityEngine.Application.isPlaying)
            {
                for (var i = 0; i < WidgetHolders.Count; i++)
                {
                    var characterWidgetHolder = WidgetHolders[i];
                    characterWidgetHolder.WidgetInstance.gameObject.SetActive(false);
                }
            }
        }

        public void SetActorInformation(ActorDataModel ActorDataModel, ECharacterStatsPieces showingPieces, List<int> completedStars = null)
        {
            // Each piece is shown when all of its bits are set in showingPieces; for example,
            // MaxLevel combined with Skills shows those two and hides XP, attributes and
            // equipment. The max level widget receives the actor's LEVEL value and the completion
            // check.
            ShowMaxLevel((showingPieces & ECharacterStatsPieces.MaxLevel) == ECharacterStatsPieces.MaxLevel, IsCompleted(ActorDataModel, completedStars), ActorDataModel.GetLevel(ELevelLikeThing.LEVEL));
            ShowCurrentXP((showingPieces & ECharacterStatsPieces.CurrentXP) == ECharacterStatsPieces.CurrentXP, ActorDataModel);
            ShowAttributes((showingPieces & ECharacterStatsPieces.Attributes) == ECharacterStatsPieces.Attributes, ActorDataModel);
            ShowEquipment((showingPieces & ECharacterStatsPieces.Equipment) == ECharacterStatsPieces.Equipment, ActorDataModel);
            ShowSkills((showingPieces & ECharacterStatsPieces.Skills) == ECharacterStatsPieces.Skills, ActorDataModel);
        }

        private void ShowSkills(bool bShow, ActorDataModel ActorDataModel)
        {
            characterSkillsWidget.gameObject.SetActive(bShow);
            // The active state is set before the early return, so a piece shown for a previous
            // actor is hidden when it is not requested this time.
            if (!bShow)
            {
                return;
            }

            characterSkillsWidget.Init(ActorDataModel);
        }

        private void ShowEquipment(bool bShow, ActorDataModel ActorDataModel)
        {
            characterEquipmentWidget.gameObject.SetActive(bShow);
            if (!bShow)
            {
                return;
            }

            characterEquipmentWidget.Init(ActorDataModel);
        }

        private void ShowAttributes(bool bShow, ActorDataModel ActorDataModel)
        {
            characterAttributesWidget.gameObject.SetActive(bShow);
            if (!bShow)
            {
                return;
            }

            characterAttributesWidget.Init(ActorDataModel, false);
        }

        private void ShowCurrentXP(bool bShow, ActorDataModel ActorDataModel)
        {
            characterXPWidget.gameObject.SetActive(bShow);
            if (!bShow)
            {
                return;
            }

            characterXPWidget.Init(ActorDataModel);
        }

        private void ShowMaxLevel(bool bShow, bool isCompleted, int Level)
        {
            maxLevelWidget.gameObject.SetActive(bShow);
            if (!bShow)
            {
                return;
            }

            maxLevelWidget.Init(isCompleted, Level);
        }

        /// <summary>
        /// A null list means not completed; otherwise the actor counts as completed when its star
        /// count is in the list, so stars 6 with a list of {3, 6} gives true.
        /// </summary>
        private bool IsCompleted(ActorDataModel ActorDataModel, List<int> completedStars)
        {
            if (completedStars != null)
            {
                return completedStars.Contains(ActorDataModel.Stars);
            }
            else
            {
                return false;
            }
        }
    }
}
