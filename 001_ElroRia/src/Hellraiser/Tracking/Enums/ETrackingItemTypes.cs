/*
 * Item kinds for tracking, numbered explicitly from REWARD = 0 to COMBINATION = 5.
 */
namespace ElroRia.Hellraiser.Tracking.Enums
{
    public enum ETrackingItemTypes
    {
        REWARD = 0,
        PURCHASE = 1,
        BOOST = 2,
        FUSION = 3,
        EVOLUTION = 4,
        COMBINATION = 5
    }
}
