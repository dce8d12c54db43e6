/*
 * Carries the action to run when a character management view closes; it is set once in the
 * constructor and is read-only afterwards.
 */
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public class BaseCharacterManagementPropertiesVO : ElroRia.RockyCore.UserInterfaces.VOs.IViewPropertiesVO
    {
        public BaseCharacterManagementPropertiesVO(Action onCloseCallback)
        {
            OnCloseCallback = onCloseCallback;
        }

        public Action OnCloseCallback { get; private set; }
    }
}
