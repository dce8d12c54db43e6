
/*
 * Hero sort orders by power; MostPowerFullFirst is 0, so it is the default.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
    public enum HeroSorting
    {
        MostPowerFullFirst,
        LessPowerFullFirst
    }
}
