/*
 * Currency kinds for tracking, each with an explicit number from 0 to 2.
 */
namespace ElroRia.Hellraiser.Tracking.Enums
{
    public enum ETrackingCurrencies
    {
        SOFT = 0,
        HARD1 = 1,
        OTHER_SOFT_CURRENCY = 2
    }
}
