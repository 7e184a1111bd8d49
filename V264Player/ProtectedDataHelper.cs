/*
 * Encrypts strings with Windows DPAPI for the current user, turning the text into UTF-16 bytes
 * first and the result into Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace V264Player
{
	internal class ProtectedDataHelper
	{
		public static string Protect(string unprotectedString)
		{
			byte[] unprotectedBytes = Encoding.Unicode.GetBytes(unprotectedString);
			byte[] protectedBytes = ProtectedData.Protect(unprotectedBytes, null, DataProtectionScope.CurrentUser);
			return Convert.ToBase64String(protectedBytes);
		}

		/// <summary>
		/// Only the same Windows user can reverse Protect; other input makes Base64 decoding or
		/// ProtectedData throw.
		/// </summary>
		public static string Unprotect(string encryptedString)
		{
			byte[] protectedBytes = Convert.FromBase64String(encryptedString);
			byte[] unprotectedBytes = ProtectedData.Unprotect(protectedBytes, null, DataProtectionScope.CurrentUser);
			return Encoding.Unicode.GetString(unprotectedBytes);
		}
	}
}
