/*
 * Encrypts and decrypts strings with Windows DPAPI in current-user scope. Encrypt protects the
 * UTF-16 bytes and returns Base64 text, and Decrypt reverses that. Both use the same entropy
 * bytes, so only text protected here by the same Windows user decrypts.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public class ApplicationEncoder
    {
        // Placeholder entropy
        private readonly byte[] fEntropy = { 0, 0, 0, 0, 0, 0, 0 };

        internal string Encrypt(string text)
        {
            // Null or empty input is returned unchanged, so no ciphertext is produced for it.
            if (string.IsNullOrEmpty(text))
                return text;

            return Convert.ToBase64String(ProtectedData.Protect(
                Encoding.Unicode.GetBytes(text), fEntropy, DataProtectionScope.CurrentUser));
        }

        internal string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // Input that is not valid Base64 throws FormatException, and DPAPI data from another
            // user or other entropy makes Unprotect throw CryptographicException.
            return Encoding.Unicode.GetString(ProtectedData.Unprotect(
                Convert.FromBase64String(text), fEntropy, DataProtectionScope.CurrentUser));
        }
    }
}
