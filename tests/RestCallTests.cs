/*
 * A plain ObsaDex.Net.Rest.RestCall, signed calls checked by the stand-in API server, and the
 * password hashes.
 */
using System;
using ObsaDex.Net.Rest;
using ObsaDex.Screencast.Net.Rest;
using Xunit;
using SignedRestCall = ObsaDex.Screencast.Net.Rest.RestCall;

namespace ObsaDex.Tests
{
    public class RestCallTests : IDisposable
    {
        private readonly StandIn _standIn = new StandIn();

        public RestCallTests()
        {
            // One test changes the static SecretKey, so each test resets both keys to the server's
            // values.
            SignedRestCall.ApiKey = StandIn.ApiKey;
            SignedRestCall.SecretKey = StandIn.SecretKey;
        }

        public void Dispose()
        {
            _standIn.Dispose();
        }

        private SignedRestCall NewSignedCall(IRestCallListener listener = null)
        {
            // The auth code is posted only when PerformCall runs AsUser.
            SignedRestCall call = new SignedRestCall(RestCallType.Post, _standIn, listener) { AuthorizationCode = StandIn.AuthCode };
            call.Parameters.Add("method", "Updater.Plugin.GetList");
            return call;
        }

        [Fact]
        public void PlainCall_PostsTheParameters_AndReadsTheAnswer()
        {
            Listener listener = new Listener();
            // The base RestCall sends no apiKey, so the server skips its key and signature checks.
            using (ObsaDex.Net.Rest.RestCall call = new ObsaDex.Net.Rest.RestCall(RestCallType.Post, _standIn, listener))
            {
                call.Parameters.Add("method", "Updater.Plugin.GetLatestInfo");
                call.Parameters.Add("pluginId", "ftp-output");

                Assert.True(call.PerformCall(ResponseType.Document));
                // The listener receives the call itself before PerformCall returns.
                Assert.Same(call, listener.Told);
                // Read from the loaded ResponseDoc: the highest ftp-output version in the server's
                // data.
                Assert.Equal("2.0.1", call.ResponseDoc.CreateNavigator().SelectSingleNode("rsp/pluginInfo/version").Value);
            }
        }

        [Fact]
        public void SignedCalls_AsUserAndAnonymous_AreAccepted_AndAWrongSecretKeyFails()
        {
            Listener listener = new Listener();
            SignedRestCall asUser = NewSignedCall(listener);
            Assert.True(asUser.PerformCall(AuthenticationType.AsUser, ResponseType.Document));
            Assert.Same(asUser, listener.Told);
            // No authCode is sent, and the server checks authCode only when present.
            Assert.True(NewSignedCall().PerformCall(AuthenticationType.AsAnonymous, ResponseType.Document));

            SignedRestCall.SecretKey = "wrong-secret-key";
            // The server's recomputed signature differs, it answers fail with code 96, and
            // PerformCall throws that.
            RestCallFailException fail = Assert.Throws<RestCallFailException>(() => NewSignedCall().PerformCall(AuthenticationType.AsUser, ResponseType.Document));
            Assert.Equal("Invalid signature", fail.Message);
        }

        [Fact]
        public void Signature_CoversEscapedValues_AndLeavesOutFileData()
        {
            SignedRestCall call = NewSignedCall();
            // Non-ASCII, a space and an ampersand check that both sides sign the same escaped
            // value.
            call.Parameters.Add("title", "Überblick & more");
            // Posted but left out of the signature on both sides; signing it on one side only
            // would give Invalid signature.
            call.Parameters.Add("fileData", "not signed");

            Assert.True(call.PerformCall(AuthenticationType.AsUser, ResponseType.Document));
        }

        [Fact]
        public void Crypto_GivesTheLowercaseHexPasswordHashes()
        {
            // Lowercase hex: 40 digits for SHA-1, 32 for MD5.
            Assert.Equal("e03ec9b6d81ca53bb1933f92bfe4f53d1e81ef70", Crypto.Sha1PasswordHash("s3cret"));
            Assert.Equal("cf12f81e34e8f2e53cc16215d56b8ed6", Crypto.MD5PasswordHash("alice", "s3cret"));
        }
    }
}
