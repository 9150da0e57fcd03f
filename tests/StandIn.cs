/*
 * Test helpers: the stand-in API server on a free loopback port, with the keys the tests sign
 * with, a one-answer listener for answers the stand-in never gives, and the caller's
 * IRestApiUrlProvider and IRestCallListener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ObsaDex.Net.Rest;
using Xunit;

// Plugin.ApiUrl and the signed RestCall's keys are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObsaDex.Tests
{
    public class StandIn : IDisposable, IRestApiUrlProvider
    {
        public const string ApiKey = "test-api-key";
        public const string SecretKey = "test-secret-key";
        public const string AuthCode = "test-auth-code";

        private readonly ApiServer.Server _server;

        public StandIn()
        {
            ApiUrl = FreeAddress();
            _server = new ApiServer.Server(ApiUrl, ApiKey, SecretKey, AuthCode);
            _server.Start();
        }

        public string ApiUrl { get; }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// An address on a loopback port that nothing listens on.
        /// </summary>
        public static string FreeAddress()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        /// <summary>
        /// Answers the first request at a free address with body, and returns that address.
        /// </summary>
        public static Url AnswerOnce(string body)
        {
            HttpListener listener = new HttpListener();
            Url url = new Url(FreeAddress());
            listener.Prefixes.Add(url.ApiUrl);
            listener.Start();
            listener.BeginGetContext(result =>
            {
                HttpListenerResponse response = listener.EndGetContext(result).Response;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
                listener.Close();
            }, null);
            return url;
        }
    }

    public record Url(string ApiUrl) : IRestApiUrlProvider;

    public class Listener : IRestCallListener
    {
        public RestCall Told { get; private set; }

        public void OnRestCallCompleted(RestCall restCall)
        {
            Told = restCall;
        }
    }
}
