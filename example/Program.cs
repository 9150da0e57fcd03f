/*
 * The one short example: a caller of the libraries. Against the stand-in API server it lists the
 * plugins with their latest update details, makes one signed call as user and prints the two
 * password hashes.
 *
 * Usage: Example apiUrl apiKey secretKey authCode userName password
 */
using System;
using ObsaDex.Net.Rest;
using ObsaDex.Screencast.Net.Rest;
using ObsaDex.Updater;
using ObsaDex.Updater.Api;
using SignedRestCall = ObsaDex.Screencast.Net.Rest.RestCall;

namespace Example
{
	public class ApiUrlProvider : IRestApiUrlProvider
	{
		public ApiUrlProvider(string apiUrl)
		{
			ApiUrl = apiUrl;
		}

		public string ApiUrl { get; }
	}

	public class PrintingListener : IRestCallListener
	{
		public void OnRestCallCompleted(ObsaDex.Net.Rest.RestCall restCall)
		{
			Console.WriteLine("Listener told: the call was answered with stat=" + restCall.ResponseDoc.CreateNavigator().SelectSingleNode("rsp/@stat"));
		}
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			ApiUrlProvider apiUrl = new ApiUrlProvider(args[0]);
			Plugin.ApiUrl = apiUrl;
			try
			{
				foreach (string pluginId in Plugin.GetList())
				{
					PluginInfo info = Plugin.GetLatestInfo(pluginId);
					Console.WriteLine(pluginId + ": " + info.Name + " " + info.Version + " " + info.Url);
				}
			}
			catch (UpdaterException ex)
			{
				Console.WriteLine(ex.Message + ": " + ex.InnerException.Message);
			}

			SignedRestCall.ApiKey = args[1];
			SignedRestCall.SecretKey = args[2];
			SignedRestCall call = new SignedRestCall(RestCallType.Post, apiUrl, new PrintingListener()) { AuthorizationCode = args[3] };
			call.Parameters.Add("method", "Updater.Plugin.GetList");
			try
			{
				Console.WriteLine("Signed call as user accepted: " + call.PerformCall(AuthenticationType.AsUser, ResponseType.Document));
			}
			catch (RestCallFailException ex)
			{
				Console.WriteLine("Signed call as user refused: " + ex.Message);
			}

			Console.WriteLine("Sha1PasswordHash: " + Crypto.Sha1PasswordHash(args[5]));
			Console.WriteLine("MD5PasswordHash: " + Crypto.MD5PasswordHash(args[4], args[5]));
		}
	}
}
