/*
 * Derives password hashes for REST authentication, salted either with the shared secret key or the
 * user name.
 */
#region Using Directives

using ObsaDex.Net.Rest;

#endregion Using Directives

namespace ObsaDex.Screencast.Net.Rest
{
	public static class Crypto
	{
		#region Methods

		public static string Sha1PasswordHash(string password)
		{
			// The password is hashed once, the secret key is appended, and that string is hashed
			// again.
			return RestUtil.ToSha1String(RestUtil.ToSha1String(password) + RestCall.SecretKey);
		}

		public static string MD5PasswordHash(string userName, string password)
		{
			// Hashes "userName:Screencast:password", with a fixed middle segment between the user
			// name and password.
			return RestUtil.MD5Hash(userName + ":Screencast:" + password);
		}

		#endregion Methods
	}
}
