/*
 * Connection states for Facebook tracking, each pinned to a number from 0 to 5, so moving an entry
 * leaves its stored value unchanged.
 */
namespace ElroRia.Hellraiser.Tracking.EventPartials
{
    public enum EFacebookConnectionState
    {
        REMOVE_CONNECTION           = 0,
        CHECK_CONNECTION            = 1,
        CHECK_INVITE                = 2,
        USER_PROMPT_1               = 3,
        REDIRECT_USER               = 4,
        CREATE_CONNECTION           = 5
    }
}
