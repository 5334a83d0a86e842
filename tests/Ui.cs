using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrabeTra.Tests
{
    // Runs the tests' forms on one thread with a message loop, as the program's Main does (under Mono, a
    // BackgroundWorker's completion reaches only the first thread that made a control), and reads the stand-in's data.
    static class Ui
    {
        /// <summary>
        /// The stubs folder four levels above the test binaries.
        /// </summary>
        static readonly string Stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs");
        static readonly Control Host = StartHost();

        // FeedManager.loadAppData never closes its readers, so each Form1 keeps a connection to the stand-in proxy busy:
        // the program makes one Form1, a test run several, so let them have connections enough.
        static Control StartHost()
        {
            ServicePointManager.DefaultConnectionLimit = 100;
            Control host = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                host = new Control();
                // Creates the handle now, so BeginInvoke from a test thread has a thread to post
                // to.
                host.CreateControl();
                ready.Set();
                Application.Run();
            });
            // A background thread, so the pumping loop does not keep the test process alive.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Host is returned only once its handle exists on the UI thread.
            ready.WaitOne();
            return host;
        }

        public static void Run(Action body)
        {
            try
            {
                IAsyncResult run = Host.BeginInvoke(body);
                // A hung form fails the test after a minute instead of blocking the whole run.
                Assert.True(run.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(1)), "the UI thread is still busy after a minute");
                Host.EndInvoke(run);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the failure from the UI thread with its own stack, so xUnit reports it
                // rather than the wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Pumps the form's messages until done() holds, for at most 20 seconds.
        public static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                // Sleeps between pumps so waiting does not spin the CPU.
                Thread.Sleep(20);
            }
            // Fails when done() still does not hold after 20 seconds.
            Assert.True(done());
        }

        // Runs body with the requests for the hosts that match host (a pattern, as in a proxy's bypass list) sent
        // past the stand-in, straight to a site that can't be reached here, as when it is down.
        public static void Unreachable(string host, Action body)
        {
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // False means local addresses still go through the proxy; only hosts matching the
            // pattern bypass it.
            WebRequest.DefaultWebProxy = new WebProxy(Environment.GetEnvironmentVariable("http_proxy"), false, new[] { host });
            try
            {
                body();
            }
            finally
            {
                // Restores the previous proxy even when body throws, so later tests reach every
                // host again.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        public static string[] Titles(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(x => x.Text).ToArray();
        }

        public static XDocument Stub(string file)
        {
            return XDocument.Load(Path.Combine(Stubs, file));
        }

        // The titles of the stand-in's general feed, every item of stubs/ads.xml in order.
        public static string[] FeedTitles()
        {
            return Stub("ads.xml").Descendants("item").Select(x => x.Element("title").Value).ToArray();
        }
    }
}
