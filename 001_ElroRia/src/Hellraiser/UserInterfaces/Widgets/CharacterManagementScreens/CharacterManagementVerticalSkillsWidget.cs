/*
 * Shows the four skill icons of one hero in a column, plus a button that opens the hero's
 * achievement details. Init must run first to find the icon widgets and hide them. SetInfo then
 * binds every icon to a hero and shows them all. The details button uses the hero stored by the
 * last SetInfo call, so clicking it before any SetInfo has nothing to show.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens {
    public class CharacterManagementVerticalSkillsWidget : Widget {
        /// <summary>
        /// Hero from the last SetInfo call. It is read by OpenHeroDetailsDialog when the button is
        /// clicked.
        /// </summary>
        private ActorDataModel ActorDataModel;
        private UIManager UIManager;

        /// <summary>
        /// Anchor vector passed unchanged to every skill icon for placing its tooltip.
        /// </summary>
        [SerializeField]
        private Vector2 tooltipAncor = new Vector2(1.2f, 0);

        private CharacterSkillIconWidget passiveSkill;
        /// <summary>
        /// Only the container's name is used, as the lookup key in Init.
        /// </summary>
        [SerializeField]
        private GameObject passiveSkillContainer;

        private CharacterSkillIconWidget skill1;
        [SerializeField]
        private GameObject skill1SkillContainer;

        private CharacterSkillIconWidget skill2;
        [SerializeField]
        private GameObject skill2SkillContainer;

        private CharacterSkillIconWidget overpowerSkill;
        [SerializeField]
        private GameObject overpowerSkillContainer;

        private UIButton heroDetailsButton;

        public void Init() {
            // The UI manager is fetched once here and used later to open the details popup.
            UIManager = Things.Get<UIManager>();

            // Edit Button
            heroDetailsButton = GetButtonByContainerName("DetailsContainer");
            // The details button's label is cleared.
            heroDetailsButton.text = string.Empty;
            heroDetailsButton.onClick.AddListener(OpenHeroDetailsDialog);

            // Passive Skill
            passiveSkill = GetWidgetByContainerName<CharacterSkillIconWidget>(passiveSkillContainer.name);
            // Each icon stays hidden until SetInfo binds it to a hero.
            passiveSkill.gameObject.SetActive(false);

            // Skill1
            skill1 = GetWidgetByContainerName<CharacterSkillIconWidget>(skill1SkillContainer.name);
            skill1.gameObject.SetActive(false);

            // Skill2
            skill2 = GetWidgetByContainerName<CharacterSkillIconWidget>(skill2SkillContainer.name);
            skill2.gameObject.SetActive(false);

            // Overpower
            overpowerSkill = GetWidgetByContainerName<CharacterSkillIconWidget>(overpowerSkillContainer.name);
            overpowerSkill.gameObject.SetActive(false);
        }

        /// <summary>
        /// Binds each icon to the hero with its own skill slot (Skill1, Skill2, PassiveSkill,
        /// OverpowerPassive) and the same tooltip popover, then makes it visible. Calling it again
        /// rebinds all four icons to the new hero.
        /// </summary>
        public void SetInfo(ActorDataModel pActorDataModel) {
            ActorDataModel = pActorDataModel;

            skill1.Init(ActorDataModel, ESkillAssignment.Skill1, UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            skill1.gameObject.SetActive(true);
            skill2.Init(ActorDataModel, ESkillAssignment.Skill2, UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            skill2.gameObject.SetActive(true);
            passiveSkill.Init(ActorDataModel, ESkillAssignment.PassiveSkill, UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            passiveSkill.gameObject.SetActive(true);
            overpowerSkill.Init(ActorDataModel, ESkillAssignment.OverpowerPassive, UiElementNames.CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER, tooltipAncor);
            overpowerSkill.gameObject.SetActive(true);
        }

        private void OpenHeroDetailsDialog() {
            // The popup gets the hero's collector id, this dialog's name and the hero's star
            // count.
            UIManager.Show(UiElementNames.CHARACTER_ACHIEVEMENTS_DETAILS_POPUP,
                           new CharacterAchievementsDetailPopupVO(ActorDataModel.CollectorID, UiElementNames.CHARACTER_MANAGEMENT_DIALOG, ActorDataModel.Stars)
                          );
        }

        /// <summary>
        /// Removes the click listener added in Init.
        /// </summary>
        protected void OnDestroy() {
            heroDetailsButton.onClick.RemoveListener(OpenHeroDetailsDialog);
        }
    }
}
