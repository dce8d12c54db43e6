/*
 * Carries the dialog's optional close callback to the base properties; FinalizeClose invokes it
 * when it is set.
 */
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
  public class CharacterManagementDialogVO : BaseCharacterManagementPropertiesVO
  {
    public CharacterManagementDialogVO(Action onCloseCallback = null)
      : base(onCloseCallback)
    {
    }
  }
}
