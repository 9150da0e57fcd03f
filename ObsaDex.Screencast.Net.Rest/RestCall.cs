/*
 * Signs calls before the base class posts them, adding apiKey, authCode when calling as user, and
 * callSignature. ApiKey and SecretKey are static, so they are shared by every instance and must be
 * set before calls.
 */
using System;
using System.Text;

using ObsaDex.Net.Rest;

namespace ObsaDex.Screencast.Net.Rest
{
	public enum AuthenticationType
	{
		AsUser = 0,
		AsAnonymous = 1
	}

	public class RestCall : ObsaDex.Net.Rest.RestCall
	{
		#region Fields
		private string _authorizationCode = string.Empty;
		private static string _apiKey = string.Empty;
		private static string _secretKey = string.Empty;
		#endregion

		#region Constructors
		public RestCall(RestCallType callType, IRestApiUrlProvider urlProvider, IRestCallListener restListener) :
			base(callType, urlProvider, restListener)
		{
		}
		#endregion

		#region Properties
		public static string ApiKey
		{
			get { return _apiKey; }
			set { _apiKey = value; }
		}

		public static string SecretKey
		{
			get { return _secretKey; }
			set { _secretKey = value; }
		}

		public string AuthorizationCode
		{
			get { return _authorizationCode; }
			set { _authorizationCode = value; }
		}
		#endregion

		#region Methods
		public bool PerformCall(AuthenticationType authType, ResponseType responseType)
		{
			AddParameter("apiKey", ApiKey);
			if (authType == AuthenticationType.AsUser)
			{
				AddParameter("authCode", AuthorizationCode);
			}
			// Added last, so the signature covers apiKey and authCode.
			AddParameter("callSignature", GetCallSignature());

			return PerformCall(responseType);
		}

		public string GetCallSignature()
		{
			String[] keys = GetParameterKeys();
			Array.Sort(keys);

			StringBuilder signatureBase = new StringBuilder(SecretKey);

			foreach (string paramKey in keys)
			{
				// fileData is still posted, just not signed.
				if (!paramKey.Equals("fileData"))
				{
					// Key then escaped value, no separator: secret s with apiKey=k and method=m
					// hashes skapiKeykmethodm.
					signatureBase.Append(paramKey + RestUtil.EncodeUrlDataString(GetParameterValueAtKey(paramKey)));
				}
			}

			return RestUtil.ToSha1String(signatureBase.ToString());
		}
		#endregion
	}
}
