/*
 * Checks a release endpoint for the newest version, downloads that installer into a temp folder
 * with resume and retry, checks its SHA-256, waits for running copies of the app to exit, runs the
 * installer with "/S" and reads back the version on disk. CheckAsync yields the ReleaseInfo whose
 * Url, Size, Version and Sha256 drive DownloadAsync and VerifyAsync, and VerifyAsync takes the
 * path DownloadAsync returns. WithRetry wraps both network steps: it classifies each failure and
 * repeats only transient ones, with a growing pause. The only shared setting is SiteUrl, the base
 * for every endpoint.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace CalreLio.Updater
{
    public static class UpdateService
    {
        /// <summary>
        /// Read from the environment on every access, so a change to CALRELIO_SITE_URL applies to
        /// the next call without a restart.
        /// </summary>
        public static string SiteUrl => Environment.GetEnvironmentVariable("CALRELIO_SITE_URL") ?? "https://vendor-site.example";
        private const int ConnectTimeoutMs = 20000;
        /// <summary>
        /// Used twice in DownloadAsync: as the request's ReadWriteTimeout and as the limit for each
        /// raced read.
        /// </summary>
        private const int ReadTimeoutMs = 30000;
        /// <summary>
        /// Three tries in all, with pauses of 2 s and then 4 s between them.
        /// </summary>
        public const int MaxAttempts = 3;

        static UpdateService()
        {
            // OR-ing adds TLS 1.2 without removing protocols already enabled; a failure here is
            // ignored and the defaults stay.
            try { ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12; } catch { }
        }

        private static string CacheBust(string url)
        {
            // Appends t=<current ticks>, using "&" if the URL already has a query, so
            // "/api/?action=latest" becomes "/api/?action=latest&t=…" and caches see a new URL
            // each time.
            return url + (url.Contains("?") ? "&" : "?") + "t=" + DateTime.UtcNow.Ticks;
        }

        // Retry the transient failures (connection, timeout, server, offline);
        // give up at once on anything else.
        private static async Task<T> WithRetry<T>(Func<int, Task<T>> attempt, Action<int> onRetry, CancellationToken ct)
        {
            UpdateException last = null;
            for (int n = 1; n <= MaxAttempts; n++)
            {
                // Cancellation is checked before every attempt, and the Task.Delay below also
                // takes the token, so cancelling during a pause ends the wait too.
                ct.ThrowIfCancellationRequested();
                try
                {
                    return await attempt(n);
                }
                catch (Exception ex)
                {
                    last = UpdateError.Classify(ex);
                    App.Log("attempt " + n + "/" + MaxAttempts + " failed: " + last.Code + " - " + ex.Message);
                    // Trace: attempt 1 fails with "timeout", so onRetry(2) runs and the wait is 2
                    // s; attempt 2 fails, so the wait is 4 s; a failure on attempt 3 is thrown
                    // whatever its code.
                    if (!Retryable(last.Code) || n == MaxAttempts) throw last;
                    if (onRetry != null) onRetry(n + 1);
                    await Task.Delay(TimeSpan.FromSeconds(2 * n), ct);
                }
            }
            // Reached only if the loop never runs, as when MaxAttempts is below 1.
            throw last ?? new UpdateException("unknown", null);
        }

        private static bool Retryable(string code)
        {
            return code == "connection" || code == "timeout" || code == "server" || code == "offline";
        }

        private static WebClient NewClient()
        {
            // Each call builds its own client and disposes it; the no-cache header works with
            // CacheBust to get a fresh answer.
            return new WebClient
            {
                Headers = { { "User-Agent", "CalreLio-Updater" }, { "Cache-Control", "no-cache" } },
                Encoding = Encoding.UTF8
            };
        }

        public static async Task<ReleaseInfo> CheckAsync(Action<int> onRetry = null, CancellationToken ct = default(CancellationToken))
        {
            string json = await WithRetry(async delegate (int attempt)
            {
                using (var c = NewClient())
                {
                    try
                    {
                        return await c.DownloadStringTaskAsync(new Uri(CacheBust(SiteUrl + "/api/?action=latest")));
                    }
                    catch (WebException ex) when (ex.Response is HttpWebResponse)
                    {
                        // a real HTTP error from the api -- try the static manifest
                        App.Log("the api check failed (" + ex.Status + "); trying the static manifest");
                        // The fallback runs only when the server sent an HTTP error response;
                        // failures with no response reach WithRetry directly, and a failed
                        // fallback also goes to WithRetry.
                        return await c.DownloadStringTaskAsync(new Uri(CacheBust(SiteUrl + "/downloads/latest.json")));
                    }
                }
            }, onRetry, ct);
            var info = new ReleaseInfo
            {
                Version = Json.Str(json, "version"),
                Url     = Json.Str(json, "url"),
                Sha256  = Json.Str(json, "sha256"),
                NotesHe = Json.Str(json, "notes_he"),
                NotesEn = Json.Str(json, "notes_en"),
                Size    = Json.Num(json, "size")
            };
            // Only Version and Url are required; a missing sha256 or size leaves those fields
            // empty or unset for later steps to handle.
            if (string.IsNullOrWhiteSpace(info.Version) || string.IsNullOrWhiteSpace(info.Url))
                throw new Exception("the server did not return a usable release");
            // A relative link such as "/downloads/x.exe" becomes SiteUrl + "/downloads/x.exe"; the
            // "http" prefix test also passes "https" links.
            if (!info.Url.StartsWith("http", StringComparison.OrdinalIgnoreCase)) info.Url = SiteUrl + info.Url;
            return info;
        }

        public static async Task<Tuple<string, string>> LegalAsync(string doc, string lang)
        {
            string json;
            // A single attempt with no retry or cache bust; any failure goes to the caller.
            using (var c = NewClient())
                json = await c.DownloadStringTaskAsync(
                    new Uri(SiteUrl + "/api/?action=legal&doc=" + doc + "&lang=" + lang));
            return Tuple.Create(Json.Str(json, "title"), Json.Str(json, "body"));
        }

        // Resume a partial download with an HTTP Range request, so a dropped
        // connection does not have to start the whole installer again.
        public static async Task<string> DownloadAsync(ReleaseInfo info, Action<long, long> onProgress,
                                                       Action<int> onRetry, CancellationToken ct)
        {
            string dir = Path.Combine(Path.GetTempPath(), "calrelio-update");
            Directory.CreateDirectory(dir);
            // Naming the file by version lets a later run for the same release resume the partial
            // file left behind.
            string dest = Path.Combine(dir, "CalreLio-Setup-" + info.Version + ".exe");
            // a partial larger than the release is garbage to resume from, and one
            // with the release size unknown can't be told from a complete file
            if (File.Exists(dest) && (info.Size <= 0 || new FileInfo(dest).Length > info.Size))
            {
                try { File.Delete(dest); } catch { }
            }
            // keep only the installer about to be used
            foreach (string old in Directory.GetFiles(dir, "CalreLio-Setup-*.exe"))
            {
                if (string.Equals(old, dest, StringComparison.OrdinalIgnoreCase)) continue;
                try { File.Delete(old); App.Log("removed stale installer " + Path.GetFileName(old)); } catch { }
            }
            // Checked before any network work; "disk_full" is not a retryable code, so it ends the
            // update at once.
            RequireFreeSpace(dir, info.Size);

            await WithRetry(async delegate (int attempt)
            {
                // The offset is re-measured from the file on every attempt, so each retry
                // continues where the previous one stopped.
                long resumeFrom = File.Exists(dest) ? new FileInfo(dest).Length : 0;
                // When Size is unknown this shortcut never applies, because such a file was
                // deleted above.
                if (info.Size > 0 && resumeFrom >= info.Size) return true;   // already complete
                if (attempt > 1 && resumeFrom > 0) App.Log("resuming from " + resumeFrom + " bytes");

                var req = (HttpWebRequest)WebRequest.Create(info.Url);
                req.UserAgent = "CalreLio-Updater";
                req.AllowAutoRedirect = true;
                req.Timeout = ConnectTimeoutMs;            // connect + response headers
                req.ReadWriteTimeout = ReadTimeoutMs;      // per read on the stream
                if (resumeFrom > 0) req.AddRange(resumeFrom);

                // The request is aborted on cancellation because GetResponseAsync takes no token;
                // the registration is removed when the using block ends.
                using (var reg = ct.Register(delegate { try { req.Abort(); } catch { } }))
                using (var res = (HttpWebResponse)await req.GetResponseAsync())
                {
                    bool partial = res.StatusCode == HttpStatusCode.PartialContent;
                    // A plain 200 carries the whole file, so the offset resets and FileMode.Create
                    // below truncates the partial.
                    if (resumeFrom > 0 && !partial) resumeFrom = 0;   // server ignored Range: restart

                    // Example: resuming at 4,000,000 bytes with a ContentLength of 6,000,000 gives
                    // a total of 10,000,000; without a length, Size minus the offset fills in.
                    long total = resumeFrom + (res.ContentLength > 0 ? res.ContentLength : Math.Max(0, info.Size - resumeFrom));
                    if (total <= 0) total = info.Size;
                    FileMode mode = resumeFrom > 0 ? FileMode.Append : FileMode.Create;

                    using (var input = res.GetResponseStream())
                    using (var output = new FileStream(dest, mode, FileAccess.Write, FileShare.None, 81920, useAsync: true))
                    {
                        byte[] buffer = new byte[81920];
                        long received = resumeFrom;
                        // Reported before the first read so progress starts at the resumed byte
                        // count, not at zero.
                        onProgress(received, total);
                        while (true)
                        {
                            ct.ThrowIfCancellationRequested();
                            // a Stream does not reliably obey ReadWriteTimeout, so race
                            // the read against a timeout instead of hanging forever
                            Task<int> read = input.ReadAsync(buffer, 0, buffer.Length, ct);
                            // A stalled read throws a WebException with Timeout status, which goes
                            // to WithRetry like any other failure.
                            if (await Task.WhenAny(read, Task.Delay(ReadTimeoutMs, ct)) != read)
                                throw new WebException("read stalled", WebExceptionStatus.Timeout);
                            int n = await read;
                            // A read of zero bytes marks the end of the response stream.
                            if (n <= 0) break;
                            await output.WriteAsync(buffer, 0, n, ct);
                            received += n;
                            onProgress(received, total);
                        }
                    }
                }
                // Measured after the streams close; a short file throws ConnectionClosed so the
                // next attempt resumes from its length.
                long have = new FileInfo(dest).Length;
                if (info.Size > 0 && have < info.Size)
                    throw new WebException("incomplete (" + have + "/" + info.Size + ")",
                                           WebExceptionStatus.ConnectionClosed);
                return true;
            }, onRetry, ct);
            return dest;
        }

        private static void RequireFreeSpace(string dir, long needBytes)
        {
            if (needBytes <= 0) return;
            // Only the disk_full error gets out; any other failure while reading drive info is
            // ignored and the download goes ahead.
            try
            {
                var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(dir)));
                if (!drive.IsReady) return;
                long free = drive.AvailableFreeSpace;
                // Example: a 100 MiB installer needs 100×2 + 200 = 400 MiB free.
                long needed = needBytes * 2 + 200L * 1024 * 1024;   // installer + unpacked bundle + headroom
                if (free < needed)
                {
                    App.Log("not enough space: " + free + " free, need " + needed);
                    throw new UpdateException("disk_full", null);
                }
            }
            catch (UpdateException) { throw; }
            catch { }
        }

        public static Task VerifyAsync(string path, string expectedSha256)
        {
            return Task.Run(delegate
            {
                // With no hash published, the file is used unchecked and only a warning is logged.
                if (string.IsNullOrWhiteSpace(expectedSha256))
                {
                    App.Log("WARNING: no sha256 published for this release, skipping verification");
                    return;
                }
                string actual;
                using (var sha = SHA256.Create())
                using (var fs = File.OpenRead(path))
                    actual = BitConverter.ToString(sha.ComputeHash(fs)).Replace("-", "").ToLowerInvariant();
                if (!actual.Equals(expectedSha256, StringComparison.OrdinalIgnoreCase))
                {
                    App.Log("checksum mismatch: got " + actual + ", expected " + expectedSha256);
                    // Removing the bad file stops a later DownloadAsync from treating it as
                    // complete or resuming from it.
                    try { File.Delete(path); } catch { }
                    throw new UpdateException("corrupt", null);
                }
            });
        }

        // Wait until every running copy of the app has exited.
        public static async Task<bool> WaitForAppClosedAsync(string exePath, TimeSpan timeout)
        {
            // An empty path counts as closed, so the caller goes on at once.
            if (string.IsNullOrWhiteSpace(exePath)) return true;
            DateTime deadline = DateTime.UtcNow + timeout;
            while (DateTime.UtcNow < deadline)
            {
                var procs = AppLocator.RunningInstances(exePath);
                if (procs.Count == 0) return true;
                // The Process objects from each poll are disposed before the next 500 ms pause;
                // one last check runs after the deadline.
                foreach (var p in procs) { try { p.Dispose(); } catch { } }
                await Task.Delay(500);
            }
            return AppLocator.RunningInstances(exePath).Count == 0;
        }

        public static async Task<bool> WaitForExitAsync(int pid, TimeSpan timeout)
        {
            if (pid <= 0) return true;
            DateTime deadline = DateTime.UtcNow + timeout;
            while (DateTime.UtcNow < deadline)
            {
                // GetProcessById throws ArgumentException when no process has that id, which here
                // also counts as exited.
                try { if (Process.GetProcessById(pid).HasExited) return true; }
                catch (ArgumentException) { return true; }
                await Task.Delay(200);
            }
            return false;
        }

        // Run the installer and return its exit code.
        public static Task<int> InstallAsync(string installerPath)
        {
            return Task.Run(delegate
            {
                // Passes "/S" and starts the file through the shell with a hidden window.
                var psi = new ProcessStartInfo(installerPath, "/S")
                {
                    UseShellExecute = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                try
                {
                    using (var p = Process.Start(psi))
                    {
                        // Blocks a thread-pool thread until the installer ends; the exit code is
                        // returned as is for the caller to judge.
                        p.WaitForExit();
                        return p.ExitCode;
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    App.Log("the installer would not start: " + ex.Message);
                    // A launch failure is wrapped with code "exec"; this is not inside WithRetry,
                    // so it is not retried.
                    throw new UpdateException("exec", ex);
                }
            });
        }

        // The version actually on disk.
        public static string InstalledVersion(string exePath)
        {
            try
            {
                if (!File.Exists(exePath)) return "";
                var fv = FileVersionInfo.GetVersionInfo(exePath);
                var v = (fv.ProductVersion ?? fv.FileVersion ?? "").Trim();
                var part = v.Split('.');                 // fold the .0 build field
                if (part.Length == 4 && part[3] == "0") v = string.Join(".", part, 0, 3);
                return v;
            }
            catch { return ""; }
        }

        // Delete a downloaded installer that will not be used.
        public static void DiscardInstaller(string path)
        {
            // Failure is logged, not thrown, so cleanup never stops the caller.
            try { if (File.Exists(path)) File.Delete(path); }
            catch (Exception ex) { App.Log("could not remove the installer: " + ex.Message); }
        }

        public static bool AnyRunning(string exePath)
        {
            // Only the count matters here; every returned Process is disposed before returning.
            var rest = AppLocator.RunningInstances(exePath);
            bool any = rest.Count > 0;
            foreach (var p in rest) { try { p.Dispose(); } catch { } }
            return any;
        }

        public static void OpenSite()
        {
            // Opens SiteUrl through the shell; a failure is only logged.
            try { Process.Start(new ProcessStartInfo(SiteUrl) { UseShellExecute = true }); }
            catch (Exception ex) { App.Log("could not open the site: " + ex.Message); }
        }

        public static void Launch(string exePath)
        {
            // Any failure to start is swallowed, and the caller gets no signal.
            try { Process.Start(new ProcessStartInfo(exePath) { UseShellExecute = true }); }
            catch { }
        }

        // Compare dotted versions numerically (1.10 > 1.9); non-numeric parts = 0.
        public static int Compare(string a, string b)
        {
            // Null counts as "". Examples: "1.10" vs "1.9" returns 10 − 9 = 1; "1.2" vs "1.2.0"
            // returns 0; "1.2beta" reads as 1.0. Use only the sign of the result.
            string[] pa = (a ?? "").Split('.'), pb = (b ?? "").Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                int x = i < pa.Length && int.TryParse(pa[i], out var xi) ? xi : 0;
                int y = i < pb.Length && int.TryParse(pb[i], out var yi) ? yi : 0;
                if (x != y) return x - y;
            }
            return 0;
        }
    }
}
