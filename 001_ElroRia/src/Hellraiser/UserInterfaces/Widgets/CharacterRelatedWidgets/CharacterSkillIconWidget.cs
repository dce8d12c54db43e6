/*
 * Shows one skill slot of an actor as an icon, or as a locked marker, and opens a tooltip popover
 * for it. Init fetches the asset, UI and skill services from Things. It stores the actor and
 * display settings and wires the info component's show and hide callbacks. It then resolves a
 * SkillDescription, and UpdateSkillIcon decides from that description whether the slot counts as
 * unlocked. Only while unlocked does it load the icon from the "skill_icons" bundle and pass the
 * tooltip index and anchor to the info component. The open and hide handlers share
 * _skillTooltipPopover, so a widget has at most one of its own popovers open.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SkillInformationDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterSkillIconWidget : Widget
    {
        [SerializeField] private SkillInfoComponent  skillInfoComponent;
        [SerializeField] private Image               skillIcon;
        [SerializeField] private GameObject          LockedGO;
        [SerializeField] private SkillTooltipPopover skillPopOverPrefab;

        private SkillTooltipPopover        _skillTooltipPopover;
        private SkillDescription           skillDescription;
        private AssetBundleModel           assetBundleModel;
        private SkillDatabase              skillDatabase;
        private ActorDataModel             MyActorDataModel;
        private UIManager                  UIManager;
        private ESkillAssignment           skillAssignment;
        private UIAssetDescriptionVO       tooltipType;
        private Vector2                    tooltipAnchor;

        public void Init(ActorDataModel ActorDataModel, ESkillAssignment pSkillAssignment, UIAssetDescriptionVO pTooltipType, Vector2 pTooltipAnchor)
        {
            assetBundleModel = Things.Get<AssetBundleModel>();
            UIManager = Things.Get<UIManager>();
            skillDatabase = Things.Get<SkillDatabase>();

            this.MyActorDataModel = ActorDataModel;
            this.skillAssignment = pSkillAssignment;
            this.tooltipType = pTooltipType;
            this.tooltipAnchor = pTooltipAnchor;

            skillInfoComponent.ActionShowSkillInfo = OnOpenSkillInfo;
            skillInfoComponent.ActionHideSkillInfo = OnHideSkillInfo;

            // The overpower passive is looked up by class type and overpower level. Every other
            // assignment is looked up by collector ID, star count and the assignment itself, so
            // changing stars can change which skill is shown.
            if (pSkillAssignment == ESkillAssignment.OverpowerPassive)
            {
                skillDescription = skillDatabase.GetOverpowerSkillDescription(MyActorDataModel.ClassType, MyActorDataModel.GetLevel(Actors.Common.Enums.ELevelLikeThing.OVERPOWER));
            }
            else
            {
                skillDescription = skillDatabase.GetSkillDescription(MyActorDataModel.CollectorID, MyActorDataModel.Stars, skillAssignment);
            }

            UpdateSkillIcon();
        }

        private void UpdateSkillIcon()
        {
            // A slot counts as unlocked only when a description was found and its skill ID is not
            // the string "-1".
            bool isSkillUnlocked = skillDescription != null && skillDescription.SkillId.ID != "-1";

            if (isSkillUnlocked)
            {
                var skill = skillDatabase.GetSimpleSkillListDescriptionByID(skillDescription.SkillId.ID);
                var iconName = skill.GetSkillIconName();

                Sprite skillIconSprite = null;
                if (!string.IsNullOrEmpty(iconName))
                {
                    skillIconSprite = assetBundleModel.TryGet<Sprite>(iconName, "skill_icons");
                }
                skillIcon.gameObject.SetActive(true);

                if (skillIconSprite != null)
                {
                    skillIcon.sprite = skillIconSprite;
                }
                else
                {
                    // When the icon name is empty or the bundle has no such sprite, a new blank
                    // 142 by 142 texture is wrapped in a sprite with a centred pivot, so the image
                    // still shows something.
                    var tmpTexture = new Texture2D(142, 142);
                    skillIcon.sprite = Sprite.Create(tmpTexture, new Rect(0, 0, tmpTexture.width, tmpTexture.height), new Vector2(0.5f, 0.5f));
                }

                // The info component receives the assignment's enum value minus one as its skill
                // index, together with the anchor given to Init.
                skillInfoComponent.SetSkillDescription((int)skillAssignment - 1, tooltipAnchor);

                LockedGO.SetActive(false);
            }
            // skill is locked
            else
            {
                // In the locked branch the sprite is cleared and the image hidden, and the tooltip
                // index is not set on the info component.
                skillIcon.sprite = null;
                skillIcon.gameObject.SetActive(false);
                LockedGO.SetActive(true);
            }
        }

        private void OnOpenSkillInfo(int skillDescriptionIndex, Vector3 position, int slotId)
        {
            // Any popover this widget already has open is closed before a new one is shown, so
            // repeated show callbacks do not stack popovers.
            if (_skillTooltipPopover != null)
            {
                _skillTooltipPopover.Close();
            }

            // The localization key comes from the simple skill list entry, while the popover
            // receives the full description resolved in Init.
            var skill = skillDatabase.GetSimpleSkillListDescriptionByID(skillDescription.SkillId.ID);
            var skillLocalizationKey = skill.textId;

            _skillTooltipPopover = UIManager.ShowPopover<SkillTooltipPopover>(tooltipType, position);

            _skillTooltipPopover.ShowSkill(skillDescription, skillLocalizationKey, position);
        }

        private void OnHideSkillInfo()
        {
            if (_skillTooltipPopover != null)
            {
                _skillTooltipPopover.Close();
            }
            // The reference is cleared even when nothing was open, so the next show call will not
            // try to close a popover that is already closed.
            _skillTooltipPopover = null;
        }
    }
}
