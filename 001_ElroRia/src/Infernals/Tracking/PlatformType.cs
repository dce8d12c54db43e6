/*
 * Client platform kinds with fixed numbers: UNKNOWN = 0 is the default, running up to
 * FACEBOOK_ARCADE = 8.
 */
namespace ElroRia.Infernals.Tracking
{
    public enum PlatformType
    {
        UNKNOWN = 0,
        WEB = 1,
        IOS = 2,
        ANDROID = 3,
        FACEBOOK = 4,
        STEAM = 5,
        EDITOR = 6,
        STANDALONE = 7,
        FACEBOOK_ARCADE = 8
    }
}
