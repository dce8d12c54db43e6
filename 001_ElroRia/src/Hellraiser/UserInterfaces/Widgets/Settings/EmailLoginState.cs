/*
 * Email account states, numbered implicitly from Login = 0 to PasswordChanged = 6.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
    public enum EmailLoginState
    {
        Login,
        LoggedIn,
        CreateAccount,
        ForgotPassword,
        RecoveryEmailSent,
        ChangePassword,
        PasswordChanged
    }
}
