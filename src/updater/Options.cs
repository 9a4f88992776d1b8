// The updater's command line, as the desktop app passes it.
namespace CalreLio.Updater
{
    public sealed class Options
    {
        /// <summary>
        /// The defaults stand when a flag is absent; for --lang, they also stand when the value is
        /// neither "he" nor "en".
        /// </summary>
        public string Lang = "he";
        public string CurrentVersion = "";
        public bool Demo;
        public string DemoFail = "";
        public int AppPid;
        public string AppExe = "";

        public static Options Parse(string[] args)
        {
            var o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--demo") { o.Demo = true; continue; }
                // A last flag with no value after it is ignored; --demo takes no value, so it is
                // checked before this.
                if (i + 1 == args.Length) break;
                string value = args[i + 1];
                switch (args[i])
                {
                    case "--lang": if (value == "he" || value == "en") o.Lang = value; break;
                    case "--version": o.CurrentVersion = value; break;
                    // A non-numeric value leaves AppPid 0, since TryParse writes 0 when it fails.
                    case "--pid": int.TryParse(value, out o.AppPid); break;
                    case "--exe": o.AppExe = value; break;
                    // a failure is only rehearsed in the demo
                    case "--demo-fail": o.DemoFail = value; o.Demo = true; break;
                    // An unknown token advances by one only, so "x --lang en" still reads --lang.
                    default: continue;
                }
                // Skips the value just consumed, so "--pid 42 --demo" sets AppPid to 42 and then
                // Demo.
                i++;
            }
            return o;
        }
    }
}
