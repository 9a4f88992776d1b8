/*
 * Exercises UpdateService's local steps against real files and processes: checking a download's
 * digest, waiting for the app to exit by process id or by file path, running an installer and
 * reading a file's version. Each test instance works in its own temp folder named with a new GUID
 * and removed with its contents on Dispose. The tests start sleep, chmod and shell scripts, so
 * they need a Unix system.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace CalreLio.Updater.Tests
{
    public class UpdateServiceTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "calrelio-tests-" + Guid.NewGuid().ToString("N"));

        public UpdateServiceTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Errors are ignored, so a file still held open cannot fail the test at cleanup.
            try { Directory.Delete(_dir, true); } catch { }
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        static void MakeExecutable(string path)
        {
            // Files written with File.WriteAllText are not executable, so scripts and the copied
            // sleep need "chmod +x" before Process.Start can run them.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        [Fact]
        public async Task VerifyChecksTheSha256()
        {
            string file = Write("CalreLio-Setup-1.0.0.exe", "abc");
            await UpdateService.VerifyAsync(file, "BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD");
            // An empty expected digest is accepted.
            await UpdateService.VerifyAsync(file, "");

            // Sixty-four zeros match no content here, so VerifyAsync throws "corrupt" and the file
            // is expected to be deleted as well.
            var ex = await Assert.ThrowsAsync<UpdateException>(() => UpdateService.VerifyAsync(file, new string('0', 64)));
            Assert.Equal("corrupt", ex.Code);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public async Task WaitsForTheAppToExitByPid()
        {
            using (var quick = Process.Start("sleep", "0.2"))
            using (var slow = Process.Start("sleep", "30"))
            {
                // The 0.2 s sleep ends well inside the 10 s limit, giving true; the 30 s one is
                // still running at 500 ms, giving false, and is then killed.
                Assert.True(await UpdateService.WaitForExitAsync(quick.Id, TimeSpan.FromSeconds(10)));
                Assert.False(await UpdateService.WaitForExitAsync(slow.Id, TimeSpan.FromMilliseconds(500)));
                slow.Kill();
            }
        }

        [Fact]
        public async Task WaitsForTheAppToCloseByPath()
        {
            // a program of our own path, so that nothing else on the machine matches it
            string exe = Path.Combine(_dir, "CalreLio");
            File.Copy("/bin/sleep", exe);
            MakeExecutable(exe);
            using (var app = Process.Start(exe, "30"))
            {
                // Gives the copied program 300 ms to show up among the running processes before
                // AnyRunning looks.
                await Task.Delay(300);
                Assert.True(UpdateService.AnyRunning(exe));
                // The app is still running, so a 1 s wait is expected to time out and return
                // false.
                Assert.False(await UpdateService.WaitForAppClosedAsync(exe, TimeSpan.FromSeconds(1)));

                // Kills the app one second in, so the 20 s wait below should see it go and return
                // true.
                var closing = Task.Delay(1000).ContinueWith(_ => app.Kill());
                Assert.True(await UpdateService.WaitForAppClosedAsync(exe, TimeSpan.FromSeconds(20)));
                Assert.False(UpdateService.AnyRunning(exe));
                await closing;
            }
            // An empty path matches no process, and the wait returns true at once.
            Assert.False(UpdateService.AnyRunning(""));
            Assert.True(await UpdateService.WaitForAppClosedAsync("", TimeSpan.FromSeconds(1)));
        }

        [Fact]
        public async Task InstallReturnsTheInstallersExitCode()
        {
            string ok = Write("ok.sh", "#!/bin/sh\nexit 0\n");
            // 1223 & 0xFF is 199, the value expected back from this script.
            string refused = Write("refused.sh", "#!/bin/sh\nexit 1223\n");
            MakeExecutable(ok);
            MakeExecutable(refused);
            Assert.Equal(0, await UpdateService.InstallAsync(ok));
            // a Unix exit status keeps only its low byte
            Assert.Equal(1223 & 0xFF, await UpdateService.InstallAsync(refused));

            // A text file under an installer's name cannot be started; that failure is expected as
            // UpdateException "exec", not an exit code.
            string notProgram = Write("CalreLio-Setup-1.0.0.exe", "not a program");
            var ex = await Assert.ThrowsAsync<UpdateException>(() => UpdateService.InstallAsync(notProgram));
            Assert.Equal("exec", ex.Code);
        }

        [Fact]
        public void InstalledVersionFoldsTheBuildField()
        {
            // The test assembly's own file serves as an installed program whose version is
            // expected as "2.5.1"; a missing file gives an empty string.
            Assert.Equal("2.5.1", UpdateService.InstalledVersion(typeof(UpdateServiceTests).Assembly.Location));
            Assert.Equal("", UpdateService.InstalledVersion(Path.Combine(_dir, "missing.exe")));
        }
    }
}
