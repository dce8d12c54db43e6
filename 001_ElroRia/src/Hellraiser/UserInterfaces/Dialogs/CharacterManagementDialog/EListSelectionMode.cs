/*
 * Selection modes for character lists; SINGLE is 0 and the default, and the other two follow as 1
 * and 2.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public enum EListSelectionMode
    {
        SINGLE,
        MULTIPLE,
        MULTIPLE_WITH_CALLBACK
    }
}
