/*
 * Lists three tracker kinds, each with an explicit number from 0 to 2.
 */
namespace ElroRia.Hellraiser.Tracking.Enums
{
    public enum ETrackerType
    {
        GGSBI = 0,
        GRAC = 1,
        LORBEREL = 2
    }
}
