// A few lines of HttpListener for the replies a test needs and a site never gives.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

// They share the updater's temp folder, the site address and the processes they start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalreLio.Updater.Tests
{
    sealed class TestServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        public readonly string Url = "http://localhost:" + FreePort();

        public TestServer(Action<HttpListenerContext> handle)
        {
            _listener.Prefixes.Add(Url + "/");
            _listener.Start();
            // Requests are handled one at a time on this loop, so a slow handler holds up the ones
            // after it.
            Task.Run(() =>
            {
                while (true)
                {
                    HttpListenerContext ctx;
                    // Dispose closes the listener, which makes GetContext throw and ends the loop.
                    try { ctx = _listener.GetContext(); } catch { return; }
                    handle(ctx);
                    ctx.Response.Close();
                }
            });
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port. It is released at once, so it is only
            // likely to be free when used.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
