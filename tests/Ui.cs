using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrabeTra.Tests
{
    // Runs each test's forms on a thread of their own, as the program's Main does, and reads the stand-in's data.
    static class Ui
    {
        static readonly string Stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs");

        // Mono frees a finished HTTP connection through the thread that opened it, and a test's thread stops
        // pumping messages once its form is shown: let the many forms of a run have connections of their own.
        static Ui()
        {
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        // Pumps the form's messages until done() holds, for at most 20 seconds.
        public static void WaitFor(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < 20)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        public static string[] Titles(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(x => x.Text).ToArray();
        }

        public static XDocument Stub(string file)
        {
            return XDocument.Load(Path.Combine(Stubs, file));
        }
    }
}
