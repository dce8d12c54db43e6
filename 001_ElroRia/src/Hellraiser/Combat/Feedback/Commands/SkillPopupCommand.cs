/*
 * Shows a skill-name banner for a hero or an enemy when SkillPopupSignal fires. The signal's
 * string and actor type reach the command through its injected properties of those types. The
 * actor type picks one of two UI assets, the UI manager's existing view is reused or else shown,
 * and its CombatSkillPopup is given the skill text id.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Feedback.Components;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.SimpleLogger;
using TMPro;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Combat.Feedback.Commands {
    public class SkillPopupSignal : Signal<string, EActorType> {
    }
    
    class SkillPopupCommand : Command {

        [Inject]
        public string SkillTextID { get; set; }

        [Inject]
        public EActorType ActorType { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        public override void Execute()
        {
            ElroRia.RockyCore.UserInterfaces.VOs.UIAssetDescriptionVO asset;

            switch (ActorType) {
                case EActorType.Hero: {
                    asset = UiElementNames.COMBAT_SKILL_POPUP_HERO;
                    break;
                }
                case EActorType.Enemy: {
                    asset = UiElementNames.COMBAT_SKILL_POPUP_ENEMY;
                    break;
                }
                default: {
                    // Any other actor type logs an error and shows no popup.
                    LoggerUtil.LogError(LoggerTags.Combat, "No Skill popup available for actor type " + ActorType + "!");
                    return;
                }
            }

            // Reusing a view that is already open means a new skill replaces the text of a visible
            // banner rather than opening a second one.
            var retVal = UiManager.GetUIView(asset);
            if (retVal == null) {
                retVal = UiManager.Show(asset);
            }

            // init
            var popup = retVal.GetComponent<CombatSkillPopup>();
            popup.Init(SkillTextID);
        }
    }
}
