/*
 * Runs the site as a child process and gives tests an HTTP client for Web Forms pages. Site picks
 * a free port, runs start.sh with that port and a new temp folder, and polls Default.aspx until it
 * answers; disposal kills the process tree and deletes the folder. Browser keeps cookies and the
 * last response's address, and Post sends back the given page's hidden fields, overridden by any
 * given field of the same name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace MangoMONGO.Tests
{
    // Starts the site with the README's start on a free port with a fresh data folder, and stops it at the end.
    public class Site : IDisposable
    {
        public readonly string Url;
        private readonly Process process;
        private readonly string data = Directory.CreateTempSubdirectory("mangomongo-").FullName;

        public Site()
        {
            // Port 0 makes the OS choose a free port; the listener is stopped so the site can bind
            // it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            // Four levels above the test output folder is taken as the folder holding start.sh.
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            process = Process.Start("bash", new[] { Path.Combine(root, "start.sh"), port.ToString(), data });
            // Any HttpRequestException, including an error status, is retried every half second
            // while under three minutes have passed and the process runs; otherwise it escapes and
            // construction fails.
            for (var started = Stopwatch.StartNew(); ; Thread.Sleep(500))
            {
                try
                {
                    new Browser(Url).Get("Default.aspx");
                    return;
                }
                catch (HttpRequestException) when (started.Elapsed < TimeSpan.FromMinutes(3) && !process.HasExited) { }
            }
        }

        public void Dispose()
        {
            // Waits for exit before deleting the folder the site may still hold open.
            process.Kill(entireProcessTree: true);
            process.WaitForExit();
            Directory.Delete(data, recursive: true);
        }
    }

    // A browser's side of a Web Forms page: cookies, redirects, and posting a page back with its hidden fields.
    public class Browser
    {
        private readonly HttpClient client;
        public Uri Address { get; private set; }

        public Browser(string url)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(url) };
        }

        public string Get(string path)
        {
            return Read(client.GetAsync(path).GetAwaiter().GetResult());
        }

        public string Post(string page, params (string Name, string Value)[] fields)
        {
            // Only hidden inputs whose type attribute precedes a name starting with __ are picked
            // up; values are HTML-decoded because they will be form-encoded again.
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"(__\\w+)\"[^>]*value=\"([^\"]*)\"")
                .Select(m => (Name: m.Groups[1].Value, Value: WebUtility.HtmlDecode(m.Groups[2].Value)))
                .Where(h => !fields.Any(f => f.Name == h.Name))
                .Concat(fields)
                .Select(f => new System.Collections.Generic.KeyValuePair<string, string>(f.Name, f.Value));
            return Read(client.PostAsync(Address, new FormUrlEncodedContent(form)).GetAwaiter().GetResult());
        }

        private string Read(HttpResponseMessage response)
        {
            // After redirects this is the final request's address, which later posts go to.
            Address = response.RequestMessage.RequestUri;
            return response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
        }
    }
}
