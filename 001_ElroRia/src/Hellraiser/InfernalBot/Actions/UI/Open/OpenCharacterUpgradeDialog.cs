/*
 * Behavior-tree action that opens CHARACTER_FUSION_DIALOG for the first hero in the injected
 * heroes inventory and reports success once Show returns; CloseCharacterUpgradeDialog closes the
 * same element.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine.EventSystems;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the character upgrade dialog.
    /// </summary>
   [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Character Upgrade Dialog")]
    public class OpenCharacterUpgradeDialog : BaseInjectableAction
    {
        [Inject]
        public UIManager uiManager { get; set; }
        /// <summary>
        /// Injected inventory that supplies the hero whose ServerID is passed to the dialog.
        /// </summary>
        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            // The data object carries the chosen hero's ServerID, null and the fixed value 1.
            uiManager.Show(UiElementNames.CHARACTER_FUSION_DIALOG, new CharacterFusionDialogVO(GetFirstCharacter().ServerID, null, 1), null);
            currentStatus = TaskStatus.Success;
        }
        /// <summary>
        /// Returns element 0 of GetHeroes with no emptiness check, so at least one hero must exist;
        /// with heroes A and B it returns A.
        /// </summary>
        private ActorDataModel GetFirstCharacter()
        {
            var heroes = HeroesInventoryModel.GetHeroes();
         
            return heroes[0];
        }

    }
}
