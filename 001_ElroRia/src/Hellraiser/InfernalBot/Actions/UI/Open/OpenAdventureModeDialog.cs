/*
 * Behavior-tree action registered under InfernalBot/UI/Open with the label Adventure Mode Dialog;
 * it declares no members of its own, so running it executes only what BaseInjectableAction
 * defines.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.InfernalBot.Actions.UI.Open;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog;
using ElroRia.RockyCore.UserInterface.Components;

using UnityEngine;
using ElroRia.Hellraiser.Account.Models;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Open
{
    [TaskCategory("InfernalBot/UI/Open"), TaskDescription("Adventure Mode Dialog")]
    public class OpenAdventureModeDialog : BaseInjectableAction
    {
    }
}
