// The updater's start and its log. A plain class rather than a WPF Application,
// so that the code which logs also runs where WPF does not.
using System;
using System.IO;
using System.Windows;

namespace CalreLio.Updater
{
    public static class App
    {
        private static readonly object _logLock = new object();

        [STAThread]
        public static void Main(string[] args)
        {
            var options = Options.Parse(args);
            var app = new Application();
            app.Resources = (ResourceDictionary)Application.LoadComponent(
                new Uri("/CalreLio.Updater;component/Theme.xaml", UriKind.Relative));
            app.Run(new MainWindow(options));
        }

        // Beside the downloaded installer, so one folder holds all there is to look at.
        public static void Log(string line)
        {
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "calrelio-update");
                lock (_logLock)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "updater.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + line + Environment.NewLine);
                }
            }
            catch { }
        }
    }
}
