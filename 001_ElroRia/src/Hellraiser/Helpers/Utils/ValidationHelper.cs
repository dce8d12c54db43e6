/*
 * Checks email and password input against basic form rules.
 */
using System;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    internal static class ValidationHelper
    {
        public static EValidationResult ValidateEmail(string email)
        {
            // Only checks that the text is non-empty and contains an @ and a dot anywhere, so
            // "a.b@c" passes.
            if (string.IsNullOrEmpty(email) || !email.Contains("@") || !email.Contains("."))
            {
                return EValidationResult.Invalid;
            }
            return EValidationResult.Valid;
        }

        public static EValidationResult ValidatePassword(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return EValidationResult.Invalid;
            }

            // Passwords of 4 to 20 characters inclusive are valid; "abc" is TooShort.
            if (password.Length < 4)
            {
                return EValidationResult.TooShort;
            }

            if (password.Length > 20)
            {
                return EValidationResult.TooLong;
            }

            return EValidationResult.Valid;
        }
    }
}
