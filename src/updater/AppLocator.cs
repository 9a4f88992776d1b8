// Finds the running copies of the desktop app by the file they were started from.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace CalreLio.Updater
{
    public static class AppLocator
    {
        public static List<Process> RunningInstances(string exePath)
        {
            var found = new List<Process>();
            if (string.IsNullOrWhiteSpace(exePath)) return found;
            string want = Path.GetFullPath(exePath);
            int self = Process.GetCurrentProcess().Id;
            foreach (var p in Process.GetProcesses())
            {
                bool match = false;
                try
                {
                    match = p.Id != self && string.Equals(p.MainModule.FileName, want, StringComparison.OrdinalIgnoreCase);
                }
                catch { }   // access denied, or it exited meanwhile
                if (match) found.Add(p); else p.Dispose();
            }
            return found;
        }
    }
}
