using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using CalreLio.Stubs;
using Xunit;

namespace CalreLio.Updater.Tests
{
    // The check, download and legal-document jobs, through UpdateService against the stand-in site.
    public class SiteTests : IDisposable
    {
        /// <summary>
        /// Notes with an escaped pair of quotes and a newline, so the check must carry them through
        /// the JSON unchanged.
        /// </summary>
        const string NotesHe = "\u05D4\u05E4\u05E2\u05DC\u05D4 \"\u05DE\u05D4\u05D9\u05E8\u05D4\"\n\u05EA\u05D9\u05E7\u05D5\u05E0\u05D9\u05DD";
        /// <summary>
        /// The same temp subfolder App.Log writes to; DownloadAsync is expected to save installers
        /// there.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "calrelio-update");

        readonly byte[] _bytes = new byte[300000];
        readonly string _installer = Path.GetTempFileName();
        readonly string _url = "http://localhost:" + TestServer.FreePort();
        readonly Site _site;

        public SiteTests()
        {
            // A fixed seed gives the same bytes, and so the same SHA-256, on every run.
            new Random(7).NextBytes(_bytes);
            File.WriteAllBytes(_installer, _bytes);
            _site = new Site(new Uri(_url).Port, "1.2.4", _installer, "Faster start", NotesHe);
            Environment.SetEnvironmentVariable("CALRELIO_SITE_URL", _url);
            Directory.CreateDirectory(Dir);
            // Removes installers left by earlier tests, which DownloadAsync would otherwise take
            // as partial or complete downloads.
            foreach (string f in Directory.GetFiles(Dir, "CalreLio-Setup-*.exe")) File.Delete(f);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CALRELIO_SITE_URL", null);
            _site.Dispose();
            File.Delete(_installer);
        }

        /// <summary>
        /// The name the site's InstallerPath gives release 1.2.4, under which the download is
        /// expected to be saved.
        /// </summary>
        string Dest
        {
            get { return Path.Combine(Dir, "CalreLio-Setup-1.2.4.exe"); }
        }

        [Fact]
        public async Task CheckReturnsThePublishedRelease()
        {
            var info = await UpdateService.CheckAsync();
            Assert.Equal("1.2.4", info.Version);
            // The site publishes only a path beginning "/downloads/", so the check is expected to
            // join it to the site address.
            Assert.Equal(_url + "/downloads/CalreLio-Setup-1.2.4.exe", info.Url);
            using (var sha = SHA256.Create())
                Assert.Equal(BitConverter.ToString(sha.ComputeHash(_bytes)).Replace("-", "").ToLowerInvariant(), info.Sha256);
            Assert.Equal(_bytes.Length, info.Size);
            Assert.Equal(NotesHe, info.NotesHe);
        }

        [Fact]
        public async Task CheckFallsBackToTheManifestAndWantsAVersion()
        {
            using (var api500 = new TestServer(ctx =>
            {
                // The API path fails with 500 while every other path, the manifest included,
                // returns a bare release, so getting 2.0.0 shows the check fell back.
                if (ctx.Request.Url.AbsolutePath == "/api/") { ctx.Response.StatusCode = 500; return; }
                var body = System.Text.Encoding.UTF8.GetBytes("{\"version\":\"2.0.0\",\"url\":\"/downloads/x.exe\"}");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
            }))
            {
                Environment.SetEnvironmentVariable("CALRELIO_SITE_URL", api500.Url);
                Assert.Equal("2.0.0", (await UpdateService.CheckAsync()).Version);
            }
            // Every path here answers a release with no version, which the check must reject
            // rather than return.
            using (var noVersion = new TestServer(ctx =>
            {
                var body = System.Text.Encoding.UTF8.GetBytes("{\"url\":\"/downloads/x.exe\"}");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
            }))
            {
                Environment.SetEnvironmentVariable("CALRELIO_SITE_URL", noVersion.Url);
                await Assert.ThrowsAnyAsync<Exception>(() => UpdateService.CheckAsync());
            }
        }

        [Fact]
        public async Task CheckRetriesASiteThatDoesNotAnswer()
        {
            // A port that was just found free, with nothing listening on it, so every attempt
            // fails.
            Environment.SetEnvironmentVariable("CALRELIO_SITE_URL", "http://localhost:" + TestServer.FreePort());
            var retries = new List<int>();
            var ex = await Assert.ThrowsAsync<UpdateException>(() => UpdateService.CheckAsync(retries.Add));
            Assert.Contains(ex.Code, new[] { "connection", "offline" });
            // The callback gets the number of each retry's attempt: 2 and 3 mean three attempts in
            // all.
            Assert.Equal(new[] { 2, 3 }, retries);
        }

        [Fact]
        public async Task DownloadWritesTheWholeFileAndRemovesOlderOnes()
        {
            string older = Path.Combine(Dir, "CalreLio-Setup-1.0.0.exe");
            File.WriteAllText(older, "old");
            var progress = new List<Tuple<long, long>>();
            string path = await UpdateService.DownloadAsync(await UpdateService.CheckAsync(),
                (got, total) => progress.Add(Tuple.Create(got, total)), null, CancellationToken.None);

            Assert.Equal(_bytes, File.ReadAllBytes(path));
            // The last progress report is (300000, 300000): the whole file against the release
            // size.
            Assert.Equal(Tuple.Create((long)_bytes.Length, (long)_bytes.Length), progress.Last());
            Assert.False(File.Exists(older));
        }

        [Fact]
        public async Task DownloadResumesAPartialAndDropsAnOversizedOne()
        {
            var info = await UpdateService.CheckAsync();
            // A partial holding the first 100000 bytes; a first progress report of 100000 shows
            // only "bytes=100000-" was requested and the site's 206 reply supplied the rest.
            File.WriteAllBytes(Dest, _bytes.Take(100000).ToArray());
            long first = -1;
            await UpdateService.DownloadAsync(info, (got, total) => { if (first < 0) first = got; }, null, CancellationToken.None);
            Assert.Equal(100000, first);   // only the rest was asked for
            Assert.Equal(_bytes, File.ReadAllBytes(Dest));

            // A file 10 bytes longer than the release size cannot be a partial, so it is expected
            // to be dropped and the installer fetched again.
            File.WriteAllBytes(Dest, new byte[_bytes.Length + 10]);
            await UpdateService.DownloadAsync(info, (got, total) => { }, null, CancellationToken.None);
            Assert.Equal(_bytes, File.ReadAllBytes(Dest));

            // a complete installer from an earlier run, with the release size unknown
            info.Size = 0;
            await UpdateService.DownloadAsync(info, (got, total) => { }, null, CancellationToken.None);
            Assert.Equal(_bytes, File.ReadAllBytes(Dest));
        }

        [Fact]
        public async Task DownloadStopsAtOnceOnAMissingFileOrACancel()
        {
            var retries = new List<int>();
            // The site answers 404 for every path except its own installer's, so this 9.9.9 URL is
            // missing.
            var missing = new ReleaseInfo { Version = "9.9.9", Url = _url + "/downloads/CalreLio-Setup-9.9.9.exe", Size = 10 };
            var ex = await Assert.ThrowsAsync<UpdateException>(() =>
                UpdateService.DownloadAsync(missing, (got, total) => { }, retries.Add, CancellationToken.None));
            Assert.Equal("notfound", ex.Code);
            // A 404 is expected to end the download with no retry at all.
            Assert.Empty(retries);

            var info = await UpdateService.CheckAsync();
            using (var cts = new CancellationTokenSource())
            {
                ex = await Assert.ThrowsAsync<UpdateException>(() =>
                    UpdateService.DownloadAsync(info, (got, total) => cts.Cancel(), retries.Add, cts.Token));
                Assert.Equal("cancelled", ex.Code);
            }
        }

        [Fact]
        public async Task LegalReturnsTheDocument()
        {
            // Served from legal/privacy.en.txt in the legal folder under the test run's base
            // directory; that file's first line becomes Item1.
            var doc = await UpdateService.LegalAsync("privacy", "en");
            Assert.Equal("Privacy policy", doc.Item1);
            Assert.StartsWith("The updater sends no personal data.", doc.Item2);
            // The site answers 404 for a missing document, and LegalAsync is expected to let the
            // raw WebException through unclassified.
            await Assert.ThrowsAsync<WebException>(() => UpdateService.LegalAsync("no-such-doc", "en"));
        }
    }
}
