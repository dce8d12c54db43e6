/*
 * Fills the skill section of a character view with two localized headings and three child skill
 * icon widgets. All three icons use the same combat skill tooltip popover and the same tooltip
 * anchor.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterSkillsWidget : Widget
    {
        [SerializeField] private TextMeshProUGUI txtActiveSkills;
        [SerializeField] private TextMeshProUGUI txtPassiveSkills;

        [SerializeField]
        private Vector2 tooltipAncor = new Vector2(0, 1.2f);

        public void Init(ActorDataModel ActorDataModel)
        {
            txtActiveSkills.text = global::Core.Localization.Localize.Text("characterManagement_dialog_active_skills");
            txtPassiveSkills.text = global::Core.Localization.Localize.Text("characterManagement_dialog_passive_skills");

            // This needs at least three child skill icon instances, taken in order: index 0 gets
            // Skill1, index 1 gets Skill2 and index 2 gets the passive skill. Any further
            // instances are left uninitialized.
            var skillWidgets = GetAllWidgetInstances<CharacterSkillIconWidget>();
            skillWidgets[0].Init(ActorDataModel, ESkillAssignment.Skill1, UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            skillWidgets[1].Init(ActorDataModel, ESkillAssignment.Skill2, UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            skillWidgets[2].Init(ActorDataModel, ESkillAssignment.PassiveSkill, UiElementNames.COMBAT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
        }
    }
}
