/*
 * Feeds Options.Parse two command lines and checks both the fields it fills and the defaults it
 * leaves for options that are absent.
 */
using Xunit;

namespace CalreLio.Updater.Tests
{
    public class OptionsTests
    {
        [Fact]
        public void ParsesTheLineTheAppStartsItWith()
        {
            // The trailing "--what x" is an option Parse is expected to pass over without failing
            // or disturbing the others.
            var o = Options.Parse(new[] { "--lang", "en", "--version", "1.2.3", "--pid", "4321",
                                          "--exe", "/opt/CalreLio/CalreLio.exe", "--demo", "--what", "x" });
            Assert.Equal("en", o.Lang);
            Assert.Equal("1.2.3", o.CurrentVersion);
            Assert.Equal(4321, o.AppPid);
            Assert.Equal("/opt/CalreLio/CalreLio.exe", o.AppExe);
            Assert.True(o.Demo);
            Assert.Equal("", o.DemoFail);
        }

        [Fact]
        public void ADemoFailureTurnsTheDemoOn()
        {
            var o = Options.Parse(new[] { "--demo-fail", "verify" });
            Assert.True(o.Demo);
            Assert.Equal("verify", o.DemoFail);
            // Only --demo-fail was given, so "he" and 0 are the defaults Parse leaves.
            Assert.Equal("he", o.Lang);
            Assert.Equal(0, o.AppPid);
        }
    }
}
