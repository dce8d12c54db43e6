/*
 * Holds the equipment dialog's inputs: a close callback, which may be null because the dialog
 * checks it, and the hero's actor data, both fixed at construction.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class CharacterEquipmentDialogVO : IViewPropertiesVO
    {

        public CharacterEquipmentDialogVO(Action onCloseCallback, ActorDataModel hero)
        {
            OnCloseCallback = onCloseCallback;
            this.hero = hero;
        }

        public Action OnCloseCallback { get; private set; }

        public ActorDataModel hero { get; private set; }
    }
}
