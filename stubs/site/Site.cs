// A stand-in for the vendor site that the updater talks to, on localhost only:
// it publishes one release made from an installer file, and the legal documents in legal/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace CalreLio.Stubs
{
    public sealed class Site : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _version, _sha256, _notesEn, _notesHe;
        readonly byte[] _bytes;
        readonly string _legalDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "legal");

        // site.exe --port 8765 --version 1.2.4 --installer FILE [--notes-en TEXT] [--notes-he TEXT]
        public static int Main(string[] args)
        {
            var a = new Dictionary<string, string> { { "--port", "8765" }, { "--notes-en", "" }, { "--notes-he", "" } };
            for (int i = 0; i + 1 < args.Length; i += 2) a[args[i]] = args[i + 1];
            if (!a.ContainsKey("--version") || !a.ContainsKey("--installer") || !File.Exists(a["--installer"]))
            {
                Console.Error.WriteLine("usage: site --port 8765 --version 1.2.4 --installer FILE [--notes-en TEXT] [--notes-he TEXT]");
                return 1;
            }
            new Site(int.Parse(a["--port"]), a["--version"], a["--installer"], a["--notes-en"], a["--notes-he"]);
            Console.WriteLine("the stand-in site is at http://localhost:" + a["--port"]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public Site(int port, string version, string installer, string notesEn, string notesHe)
        {
            _version = version;
            // read and hashed once: every check and download serves the same file
            _bytes = File.ReadAllBytes(installer);
            using (var sha256 = SHA256.Create())
                _sha256 = BitConverter.ToString(sha256.ComputeHash(_bytes)).Replace("-", "").ToLowerInvariant();
            _notesEn = notesEn;
            _notesHe = notesHe;
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch { return; }   // closed
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string action = ctx.Request.QueryString["action"];
            try
            {
                if (path == "/downloads/latest.json" || path == "/api/" && action == "latest")
                    WriteJson(ctx, Release());
                else if (path == "/api/" && action == "legal")
                    Legal(ctx, ctx.Request.QueryString["doc"], ctx.Request.QueryString["lang"]);
                else if (path == InstallerPath)
                    Installer(ctx);
                else
                    ctx.Response.StatusCode = 404;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(path + ": " + ex.Message);
                try { ctx.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { ctx.Response.Close(); } catch { }
            }
        }

        string InstallerPath
        {
            get { return "/downloads/CalreLio-Setup-" + _version + ".exe"; }
        }

        Dictionary<string, object> Release()
        {
            return new Dictionary<string, object>
            {
                { "version", _version },
                { "url", InstallerPath },
                { "sha256", _sha256 },
                { "size", _bytes.LongLength },
                { "notes_he", _notesHe },
                { "notes_en", _notesEn },
            };
        }

        // A "Range: bytes=N-" request gets the rest of the file, as a resumed download asks;
        // one it can't serve gets 416, as from a real server.
        void Installer(HttpListenerContext ctx)
        {
            string range = ctx.Request.Headers["Range"] ?? "";
            long from;
            if (range.StartsWith("bytes=") && range.EndsWith("-")
                && long.TryParse(range.Substring(6, range.Length - 7), out from) && from < _bytes.Length)
            {
                ctx.Response.StatusCode = 206;
                ctx.Response.AddHeader("Content-Range", "bytes " + from + "-" + (_bytes.Length - 1) + "/" + _bytes.Length);
            }
            else if (range != "")
            {
                ctx.Response.StatusCode = 416;
                ctx.Response.AddHeader("Content-Range", "bytes */" + _bytes.Length);
                return;
            }
            else from = 0;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = _bytes.Length - from;
            ctx.Response.OutputStream.Write(_bytes, (int)from, (int)(_bytes.Length - from));
        }

        // legal/DOC.LANG.txt: the first line is the title, the rest the body.
        void Legal(HttpListenerContext ctx, string doc, string lang)
        {
            string file = Path.Combine(_legalDir, Path.GetFileName(doc + "." + lang + ".txt"));
            if (!File.Exists(file))
            {
                ctx.Response.StatusCode = 404;
                return;
            }
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            WriteJson(ctx, new Dictionary<string, object>
            {
                { "title", lines[0] },
                { "body", string.Join("\n", lines.Skip(1)).Trim() },
            });
        }

        static void WriteJson(HttpListenerContext ctx, Dictionary<string, object> fields)
        {
            byte[] body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(fields));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
