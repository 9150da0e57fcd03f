#region Using Directives

using System;
using System.Security.Cryptography;
using System.Text;

#endregion Using Directives

namespace ObsaDex.Net.Rest
{
	public static class RestUtil
	{
		#region Methods

		/// <summary>
		/// Lowercase hex of the SHA-1 hash of the UTF-8 bytes of value.
		/// </summary>
		public static string ToSha1String(string value)
		{
			return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(value)));
		}

		/// <summary>
		/// Lowercase hex of the MD5 hash of the UTF-8 bytes of value.
		/// </summary>
		public static string MD5Hash(string value)
		{
			return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(value)));
		}

		public static string EncodeUrlDataString(string value)
		{
			return Uri.EscapeDataString(value);
		}

		#endregion Methods
	}
}
