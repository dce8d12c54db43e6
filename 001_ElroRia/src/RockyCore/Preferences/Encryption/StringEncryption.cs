using System;
using System.Text;
using UnityEngine;

namespace ElroRia.RockyCore.Preferences.Encryption
{
    /// <summary>
    /// The local preferences shall be saved in a Base-64 encoded, scrambled form to avoid cheating with saved values ( coins, stars, stats...)
    /// Each byte of the UTF-8 encoded string is added with an offset from the key array (modulo 256),
    /// and the resulting bytes are stored as a Base-64 string in the preferences.
    /// </summary>

    public static class StringEncryption
    {
        /// <summary>
        /// One offset per byte position, reused every 16 bytes.
        /// </summary>
        static readonly byte[] key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Encryp value and return a string for saving in perferences
        /// </summary>
        /// <param name="input">value that should get encrypted</param>
        public static string Encrypt(string input)
        {
            try
            {
                var inputBytes = Encoding.UTF8.GetBytes(input);

                var result = new byte[inputBytes.Length];

                for (int i = 0; i < inputBytes.Length; i++)
                {
                    // Example: byte 0xF0 with offset 0x20 sums to 0x110, and % 256 leaves 0x10.
                    // Byte 16 uses key[0] again.
                    result[i] = (byte)((inputBytes[i] + key[i % key.Length]) % 256);
                }
                return Convert.ToBase64String(result, 0, result.Length);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Failed to encode string '" + input + "': " + e.Message);
                // On failure, such as null input, the original value is returned unscrambled.
                return input;
            }
        }

        /// <summary>
        /// Decryp value and return for monitor
        /// </summary>
        /// <param name="input">String from parameter</param>
        public static string Decrypt(string input)
        {
            try
            {
                // Input that is not valid Base-64 throws here and is returned as stored.
                var inputBytes = Convert.FromBase64String(input);

                var result = new byte[inputBytes.Length];

                for (int i = 0; i < inputBytes.Length; i++)
                {
                    // The byte cast wraps a negative difference back into 0..255, e.g. 0x10 - 0x20
                    // gives 0xF0.
                    result[i] = (byte)((inputBytes[i] - key[i % key.Length]) % 256);
                }
                return Encoding.UTF8.GetString(result);
            }
            catch (Exception e)
            {
                Debug.LogWarning("Failed to decode string '" + input + "': " + e.Message);
                return input;
            }
        }
    }
}
