using System;
using System.Security.Cryptography;
using System.Text;

namespace Fentavex.TypicalManager.Utils.Security
{
	/// <summary>
	/// Reads a stored secret (protected for the current user, base64); a value that is not protected is given back as it is.
	/// </summary>
	public static class SecurityStringInterpreter
	{
		public static string Decrypt(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			try
			{
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
			}
			catch (Exception e) when (e is FormatException || e is CryptographicException)
			{
				return value;
			}
		}
	}
}
