/*
 * Two kinds of list cell: Character (0) and ChaosMerge (1).
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public enum CharacterCellTypes
    {
        Character,
        ChaosMerge
    }
}
