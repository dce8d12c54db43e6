/*
 * Behavior-tree action that opens CHARACTER_EQUIPMENT_DIALOG for the first hero in the injected
 * inventory and marks success once Show returns; CloseEquipmentManagementDialog closes the same
 * element.
 */
using BehaviorDesigner.Runtime.Tasks;

using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    /// <summary>
    /// Opens the equipment management dialog.
    /// </summary>
    [TaskDescription("Equipment Management Dialog"), TaskCategory("InfernalBot/UI/Open")]
    public class OpenEquipmentManagementDialog : BaseInjectableAction
    {
        [Inject]
        public UIManager uiManager { get; set; }
        /// <summary>
        /// Source of the hero passed to the dialog.
        /// </summary>
        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }
        public override void OnStart()
        {
            base.OnStart();

            // Unlike the upgrade action, this passes the whole hero model rather than its
            // ServerID, with null as the first constructor argument.
            uiManager.Show(UiElementNames.CHARACTER_EQUIPMENT_DIALOG, new CharacterEquipmentDialogVO(null, GetFirstCharacter()), null);
            currentStatus = TaskStatus.Success;
        }
        /// <summary>
        /// Indexes element 0 of GetHeroes without checking for an empty inventory, so at least one
        /// hero must exist.
        /// </summary>
        private ActorDataModel GetFirstCharacter()
        {
            var heroes = HeroesInventoryModel.GetHeroes();
        

            return heroes[0];
        }

    }
}
