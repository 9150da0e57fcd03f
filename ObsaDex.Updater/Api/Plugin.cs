/*
 * Gives static access to two server methods. Each call builds a POST RestCall against ApiUrl and
 * names the server method in a "method" parameter. It asks for an XML document response and turns
 * that document into objects. Transport and API errors are rethrown as UpdaterException with a
 * message naming the method, and GetLatestInfo also wraps XML errors. ApiUrl is shared static
 * state and must be set before either call is made. When PerformCall returns false, both methods
 * return null rather than throwing.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using ObsaDex.Net.Rest;

namespace ObsaDex.Updater.Api
{
    /// <summary>
    /// API service class that gives access to server-side plugin methods.
    /// </summary>
    public static class Plugin
    {
        /// <summary>
        /// One value for the whole process; each call reads it once when constructing its RestCall,
        /// so a change affects only calls made afterwards.
        /// </summary>
        private static IRestApiUrlProvider _apiUrl;
        public static IRestApiUrlProvider ApiUrl
        {
            get
            {
                return _apiUrl;
            }

            set
            {
                _apiUrl = value;
            }
        }

        /// <summary>
        /// Gets information about a plugin.
        /// </summary>
        public static PluginInfo GetLatestInfo(string pluginId)
        {
            // Remains null when PerformCall reports failure, so a null result means the call did
            // not succeed and callers must check for it.
            PluginInfo pluginInfo = null;
            string method = "Updater.Plugin.GetLatestInfo";
            // The using block disposes the RestCall even when one of the catch blocks below
            // rethrows.
            using (RestCall restCall = new RestCall(RestCallType.Post, ApiUrl))
            {
                restCall.Parameters.Add("method", method);
                // pluginId is sent exactly as given, with no check for null or empty.
                restCall.Parameters.Add("pluginId", pluginId);

                bool callSucceeded = false;
                try
                {
                    callSucceeded = restCall.PerformCall(ResponseType.Document);

                    if (callSucceeded)
                    {
                        // Picks the rsp/pluginInfo element from the document root; the PluginInfo
                        // constructor then reads that element's children.
                        pluginInfo = new PluginInfo(restCall.ResponseDoc.CreateNavigator().SelectSingleNode("rsp/pluginInfo"));
                    }
                }
                catch (XmlException ex)
                {
                    // The original exception is kept as InnerException, and Code stays -1 because
                    // no error code is passed.
                    throw new UpdaterException("Failed to process the server response when calling: \"" + method + "\"", ex);
                }
                catch (System.Net.WebException ex)
                {
                    throw new UpdaterException("A transport method error occurred when calling: \"" + method + "\"", ex);
                }
                catch (RestCallFailException ex)
                {
                    throw new UpdaterException("The API returned an error when calling: \"" + method + "\"", ex);
                }
            }
            return pluginInfo;
        }

        /// <summary>
        /// Gets a list of all Plugins available on the server.
        /// </summary>
        public static IList<string> GetList()
        {
            // Null signals a failed call, while an empty list means the call succeeded but no
            // entries were read.
            List<string> list = null;
            string method = "Updater.Plugin.GetList";
            using (RestCall restCall = new RestCall(RestCallType.Post, ApiUrl))
            {
                // Only the method name is sent; this call takes no further parameters.
                restCall.Parameters.Add("method", method);

                bool callSucceeded = false;
                try
                {
                    callSucceeded = restCall.PerformCall(ResponseType.Document);

                    if (callSucceeded)
                    {
                        // Created only after a successful call, which keeps the null-versus-empty
                        // distinction described above.
                        list = new List<string>();
                        XPathNavigator nav = restCall.ResponseDoc.CreateNavigator();
                        foreach (XPathNavigator tmpNav in nav.Select("rsp/pluginList/pluginId"))
                        {
                            list.Add(tmpNav.Value);
                        }
                    }
                }
                catch (System.Net.WebException ex)
                {
                    throw new UpdaterException("A transport method error occurred when calling: \"" + method + "\"", ex);
                }
                catch (RestCallFailException ex)
                {
                    throw new UpdaterException("The API returned an error when calling: \"" + method + "\"", ex);
                }
            }
            // Returned as IList<string>, though the object is the List<string> built above.
            return list;
        }
    }
}
