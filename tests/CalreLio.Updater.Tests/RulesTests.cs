/*
 * Pins the updater's fixed rules. These are how UpdateError.Classify turns exceptions into short
 * codes, how UpdateService.Compare orders versions, how Strings pairs its two languages and how
 * ReleaseInfo picks notes. The HTTP case gets real server replies from a TestServer, so each
 * WebException carries an actual response with a status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using Xunit;

namespace CalreLio.Updater.Tests
{
    public class RulesTests
    {
        [Theory]
        [InlineData(WebExceptionStatus.NameResolutionFailure, "offline")]
        [InlineData(WebExceptionStatus.ConnectFailure, "connection")]
        [InlineData(WebExceptionStatus.Timeout, "timeout")]
        [InlineData(WebExceptionStatus.TrustFailure, "tls")]
        [InlineData(WebExceptionStatus.RequestCanceled, "cancelled")]
        public void ClassifiesNetworkFailures(WebExceptionStatus status, string code)
        {
            Assert.Equal(code, UpdateError.Classify(new WebException("x", status)).Code);
        }

        [Fact]
        public void ClassifiesHttpErrorsByStatus()
        {
            // The handler answers each request with the status its path names, so "/404" gets a
            // 404 reply and DownloadString throws a WebException holding it.
            using (var server = new TestServer(ctx => ctx.Response.StatusCode = int.Parse(ctx.Request.Url.AbsolutePath.Trim('/'))))
            using (var client = new WebClient())
            {
                Func<int, string> codeFor = status =>
                    UpdateError.Classify(Assert.Throws<WebException>(() => client.DownloadString(server.Url + "/" + status))).Code;
                Assert.Equal("notfound", codeFor(404));
                Assert.Equal("server", codeFor(503));
                // 403 has no code of its own here and is expected to fall to the general "http"
                // code.
                Assert.Equal("http", codeFor(403));
            }
        }

        [Fact]
        public void ClassifiesEverythingElse()
        {
            var known = new UpdateException("corrupt");
            // An exception that is already an UpdateException comes back as the same instance, not
            // wrapped.
            Assert.Same(known, UpdateError.Classify(known));
            Assert.Equal("cancelled", UpdateError.Classify(new OperationCanceledException()).Code);
            Assert.Equal("disk", UpdateError.Classify(new IOException("read only")).Code);
            Assert.Equal("unknown", UpdateError.Classify(new FormatException()).Code);
        }

        [Fact]
        public void ComparesVersionsByNumber()
        {
            // Fields compare as numbers, so 10 beats 9 where string order would not. A field
            // missing from "1.2" counts as zero, which makes it less than "1.2.1" and equal to
            // "1.2.0".
            Assert.True(UpdateService.Compare("1.10", "1.9") > 0);
            Assert.True(UpdateService.Compare("1.2", "1.2.1") < 0);
            Assert.Equal(0, UpdateService.Compare("1.2", "1.2.0"));
        }

        [Fact]
        public void StringsCoverBothLanguagesAlike()
        {
            Assert.Same(Strings.English, Strings.For("en"));
            Assert.Same(Strings.Hebrew, Strings.For("he"));
            Assert.True(Strings.Hebrew.Rtl);
            // A key with no entry comes back as the key itself rather than failing.
            Assert.Equal("no_such_key", Strings.English["no_such_key"]);

            // Reads each table's private _map field by reflection, so the test fails when a key is
            // added to one language only.
            Func<Strings, IEnumerable<string>> keys = s => ((Dictionary<string, string>)typeof(Strings)
                .GetField("_map", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s)).Keys.OrderBy(k => k);
            Assert.Equal(keys(Strings.Hebrew), keys(Strings.English));
            Assert.Equal(Strings.TipsHe.Length, Strings.TipsEn.Length);
        }

        [Fact]
        public void NotesFallBackToTheLanguageThatHasThem()
        {
            var info = new ReleaseInfo { NotesHe = "\u05EA\u05D9\u05E7\u05D5\u05E0\u05D9\u05DD" };
            // Only the other language's notes are set, so a request for "en" falls back to them;
            // once NotesEn is set, it wins for "en".
            Assert.Equal(info.NotesHe, info.NotesFor("en"));
            info.NotesEn = "fixes";
            Assert.Equal("fixes", info.NotesFor("en"));
            Assert.Equal(info.NotesHe, info.NotesFor("he"));
        }
    }
}
