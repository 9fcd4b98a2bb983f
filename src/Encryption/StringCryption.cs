using System;
using System.Security.Cryptography;
using MiscLib.Encoding;

namespace MiscLib.Encryption
{
    /// <summary>
    /// Text encrypted for the current user (ProtectedData, Base64 text) and SHA-256 hashes.
    /// </summary>
    public static class StringCryption
    {
        public static string EncryptUserString(string Text)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(Text);
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Text that is not a value EncryptUserString gave for this user decrypts to an empty
        /// string.
        /// </summary>
        public static string DecryptUserString(string Text)
        {
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(Text), null, DataProtectionScope.CurrentUser);
                return System.Text.Encoding.UTF8.GetString(data);
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// SHA-256 of the UTF-8 text, as hex.
        /// </summary>
        public static string HashString(string Text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return HexEncoding.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Text)), false);
            }
        }
    }
}
