/*
 * Sends the parameters as one form-encoded HTTP request to the provider's address and loads the
 * reply into an XmlDocument. Set parameters through AddParameter or Parameters first. PerformCall
 * then encodes them in dictionary order, loads the reply, tells the optional listener, and only
 * after that checks stat. So the listener sees ResponseDoc even for answers that end in an
 * exception.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.XPath;

#endregion Using Directives

namespace ObsaDex.Net.Rest
{
	public enum RestCallType
	{
		/// <summary>
		/// PerformCall upper-cases this name for the HTTP method, so Post is sent as POST.
		/// </summary>
		Post = 0
	}

	public enum ResponseType
	{
		Document = 0
	}

	public class RestCall : IDisposable
	{
		#region Fields
		private readonly RestCallType _callType;
		private readonly IRestApiUrlProvider _urlProvider;
		private readonly IRestCallListener _restListener;
		/// <summary>
		/// Keyed by parameter name, so a key set twice through AddParameter keeps only its last
		/// value.
		/// </summary>
		private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
		private XmlDocument _responseDoc;
		#endregion

		#region Constructors
		public RestCall(RestCallType callType, IRestApiUrlProvider urlProvider) :
			this(callType, urlProvider, null)
		{
		}

		public RestCall(RestCallType callType, IRestApiUrlProvider urlProvider, IRestCallListener restListener)
		{
			_callType = callType;
			_urlProvider = urlProvider;
			_restListener = restListener;
		}
		#endregion

		#region Properties
		public IDictionary<string, string> Parameters
		{
			get { return _parameters; }
		}

		public IXPathNavigable ResponseDoc
		{
			get { return _responseDoc; }
		}
		#endregion

		#region Methods
		public void AddParameter(string key, string value)
		{
			// Indexer assignment overwrites an existing key instead of throwing as Parameters.Add
			// does.
			_parameters[key] = value;
		}

		public string[] GetParameterKeys()
		{
			string[] keys = new string[_parameters.Count];
			_parameters.Keys.CopyTo(keys, 0);
			return keys;
		}

		public string GetParameterValueAtKey(string key)
		{
			// Throws KeyNotFoundException for a key that was never set.
			return _parameters[key];
		}

		/// <summary>
		/// Posts the parameters as a form to the provider's address and reads the XML answer into
		/// ResponseDoc. Returns true for stat="ok", throws RestCallFailException for stat="fail" and
		/// returns false for any other document; transport and XML errors pass through.
		/// </summary>
		public bool PerformCall(ResponseType responseType)
		{
			StringBuilder form = new StringBuilder();
			foreach (KeyValuePair<string, string> parameter in _parameters)
			{
				if (form.Length > 0)
				{
					form.Append('&');
				}
				// Only the value is escaped and the key goes in as given; for example, title with
				// Überblick & more is sent as title=%C3%9Cberblick%20%26%20more.
				form.Append(parameter.Key + "=" + RestUtil.EncodeUrlDataString(parameter.Value));
			}
			byte[] body = Encoding.UTF8.GetBytes(form.ToString());

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_urlProvider.ApiUrl);
			request.Method = _callType.ToString().ToUpperInvariant();
			request.ContentType = "application/x-www-form-urlencoded";
			using (Stream requestStream = request.GetRequestStream())
			{
				requestStream.Write(body, 0, body.Length);
			}

			// A fresh document replaces the previous answer before loading.
			_responseDoc = new XmlDocument();
			using (WebResponse response = request.GetResponse())
			using (Stream responseStream = response.GetResponseStream())
			{
				_responseDoc.Load(responseStream);
			}

			if (_restListener != null)
			{
				_restListener.OnRestCallCompleted(this);
			}

			XmlElement rsp = _responseDoc.DocumentElement;
			// stat is read only when the root element is named rsp; any other root leaves it null,
			// and the call returns false.
			string stat = rsp.Name == "rsp" ? rsp.GetAttribute("stat") : null;
			// A fail answer without an err child is not thrown and returns false.
			if (stat == "fail" && rsp.SelectSingleNode("err") is XmlElement err)
			{
				// int.Parse throws if code is missing or not a number.
				throw new RestCallFailException(int.Parse(err.GetAttribute("code")), err.GetAttribute("msg"));
			}
			return stat == "ok";
		}

		public void Dispose()
		{
			_parameters.Clear();
			_responseDoc = null;
		}
		#endregion
	}
}
