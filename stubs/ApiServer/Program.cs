/*
 * Stands in for the web API server that the ObsaDex REST calls go to; it is a small replacement,
 * not that server. It listens with HttpListener at the address given on its command line, reads
 * its plugins from plugins.xml and its api key, secret key and auth code from settings.xml beside
 * it (or from the command line after the address), and computes every answer from those and the
 * posted form, in the rsp XML format: Updater.Plugin.GetList and Updater.Plugin.GetLatestInfo.
 * A call that carries apiKey has its key, signature and authCode checked first.
 *
 * Usage: ApiServer http://127.0.0.1:8080/ [apiKey secretKey authCode]
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace ApiServer
{
	public class Server : IDisposable
	{
		#region Fields
		private readonly HttpListener _listener = new HttpListener();
		private readonly XElement _plugins = XElement.Load(Path.Combine(AppContext.BaseDirectory, "plugins.xml"));
		private readonly string _apiKey;
		private readonly string _secretKey;
		private readonly string _authCode;
		#endregion

		#region Constructors
		public Server(string prefix, string apiKey, string secretKey, string authCode)
		{
			_listener.Prefixes.Add(prefix);
			_apiKey = apiKey;
			_secretKey = secretKey;
			_authCode = authCode;
		}
		#endregion

		#region Methods
		public void Start()
		{
			_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			_listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (Exception)
				{
					return; // the listener was closed
				}
				string form = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				byte[] answer = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(form)).ToString());
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		private XElement Answer(NameValueCollection form)
		{
			if (form["apiKey"] != null)
			{
				if (form["apiKey"] != _apiKey)
				{
					return Fail(100, "Invalid API key");
				}
				if (form["callSignature"] != Signature(form))
				{
					return Fail(96, "Invalid signature");
				}
				if (form["authCode"] != null && form["authCode"] != _authCode)
				{
					return Fail(98, "Invalid auth code");
				}
			}
			switch (form["method"])
			{
				case "Updater.Plugin.GetList":
					return Ok(new XElement("pluginList", _plugins.Elements("pluginInfo")
						.Select(p => (string)p.Element("pluginId")).Distinct().Select(id => new XElement("pluginId", id))));
				case "Updater.Plugin.GetLatestInfo":
					XElement latest = _plugins.Elements("pluginInfo").Where(p => (string)p.Element("pluginId") == form["pluginId"])
						.OrderByDescending(p => Version.Parse((string)p.Element("version"))).FirstOrDefault();
					return latest == null ? Fail(1, "Plugin not found: " + form["pluginId"]) : Ok(latest);
				default:
					return Fail(112, "Method not found: " + form["method"]);
			}
		}

		/// <summary>
		/// Lowercase hex SHA-1 of the secret key followed by each key and escaped value, keys sorted,
		/// callSignature and fileData left out.
		/// </summary>
		private string Signature(NameValueCollection form)
		{
			string[] keys = form.AllKeys.Where(k => k != "callSignature" && k != "fileData").ToArray();
			Array.Sort(keys);
			StringBuilder signatureBase = new StringBuilder(_secretKey);
			foreach (string key in keys)
			{
				signatureBase.Append(key + Uri.EscapeDataString(form[key]));
			}
			return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(signatureBase.ToString())));
		}

		private static XElement Ok(XElement content)
		{
			return new XElement("rsp", new XAttribute("stat", "ok"), content);
		}

		private static XElement Fail(int code, string message)
		{
			return new XElement("rsp", new XAttribute("stat", "fail"),
				new XElement("err", new XAttribute("code", code), new XAttribute("msg", message)));
		}
		#endregion
	}

	public static class Program
	{
		public static void Main(string[] args)
		{
			XElement settings = XElement.Load(Path.Combine(AppContext.BaseDirectory, "settings.xml"));
			string[] keys = args.Length >= 4 ? args.Skip(1).ToArray()
				: new[] { (string)settings.Element("apiKey"), (string)settings.Element("secretKey"), (string)settings.Element("authCode") };
			new Server(args[0], keys[0], keys[1], keys[2]).Start();
			Console.WriteLine("Stand-in API server listening at " + args[0] + "; Ctrl+C stops it.");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
