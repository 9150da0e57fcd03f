/*
 * Plugin.GetList and Plugin.GetLatestInfo against the stand-in API server, and the
 * ways a call fails.
 */
using System;
using System.Net;
using System.Xml;
using ObsaDex.Net.Rest;
using ObsaDex.Updater;
using ObsaDex.Updater.Api;
using Xunit;

namespace ObsaDex.Tests
{
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own server on a free loopback port, closed in Dispose.
        /// </summary>
        private readonly StandIn _standIn = new StandIn();

        public PluginTests()
        {
            // Plugin.ApiUrl is static, so each test's constructor points it back at this test's
            // server after earlier tests redirected it.
            Plugin.ApiUrl = _standIn;
        }

        public void Dispose()
        {
            _standIn.Dispose();
        }

        [Fact]
        public void GetList_GivesEachIdInTheDataFile()
        {
            // Ids come in the server's order, each distinct pluginId in document order of its
            // plugins.xml.
            Assert.Equal(new[] { "video-output", "ftp-output" }, Plugin.GetList());
        }

        [Fact]
        public void GetLatestInfo_ReadsAllFieldsOfTheHighestVersion()
        {
            // The server ranks entries by Version.Parse, number by number, so 1.10.0 ranks above
            // 1.9.0 although text order would not.
            PluginInfo info = Plugin.GetLatestInfo("video-output");

            Assert.Equal("video-output", info.PluginId);
            Assert.Equal("201", info.FileId);
            Assert.Equal("Video Output", info.Name);
            Assert.Equal("Uploads a screencast to a video site.", info.Description);
            Assert.Equal(new Version(1, 10, 0), info.Version);
            Assert.Equal("en", info.Language);
            Assert.Equal(PluginType.Output, info.TypeOfPlugin);
            Assert.Equal(UpdateType.Critical, info.TypeOfUpdate);
            Assert.Equal(new Uri("https://downloads.example.com/plugins/video-output-1.10.0.zip"), info.Url);
            Assert.Equal("5d41402abc4b2a76b9719d911017c592", info.FileHash);
        }

        [Fact]
        public void Failures_ComeBackAsUpdaterException_WithTheCause()
        {
            // The server answers fail with code 1; the test expects that RestCallFailException
            // wrapped with its code and message kept.
            UpdaterException apiError = Assert.Throws<UpdaterException>(() => Plugin.GetLatestInfo("no-such-plugin"));
            RestCallFailException fail = Assert.IsType<RestCallFailException>(apiError.InnerException);
            Assert.Equal(1, fail.Code);
            Assert.Equal("Plugin not found: no-such-plugin", fail.Message);

            // Nothing listens at a free address, so the request throws WebException, expected
            // wrapped the same way.
            Plugin.ApiUrl = new Url(StandIn.FreeAddress());
            Assert.IsType<WebException>(Assert.Throws<UpdaterException>(() => Plugin.GetList()).InnerException);
            Assert.IsType<WebException>(Assert.Throws<UpdaterException>(() => Plugin.GetLatestInfo("video-output")).InnerException);

            // AnswerOnce serves one body that is not XML, so loading it throws XmlException.
            Plugin.ApiUrl = StandIn.AnswerOnce("not XML");
            Assert.IsType<XmlException>(Assert.Throws<UpdaterException>(() => Plugin.GetLatestInfo("video-output")).InnerException);
        }

        [Fact]
        public void AnAnswerNeitherOkNorFail_GivesNull()
        {
            // busy is neither ok nor fail, so PerformCall returns false; the test expects GetList
            // to give null then.
            Plugin.ApiUrl = StandIn.AnswerOnce("<rsp stat=\"busy\"/>");
            Assert.Null(Plugin.GetList());
        }
    }
}
