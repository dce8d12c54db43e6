/*
 * Energy kinds per game mode; Invalid is 0, so a default-initialized value reads as Invalid.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Common.Enums
{
    public enum EEnergyType
    {
        Invalid         = 0,
        AdventureMode   = 1,
        TowerMode       = 2,
        PvPMode         = 3
    }
}
