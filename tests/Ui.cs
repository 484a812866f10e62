/*
 * Test helpers that run each test body on one background STA thread fed by a blocking queue, then
 * dispose its timers and open forms and rethrow any failure on the test's own thread. Start, Until
 * and Dialogs wait by pumping that thread's messages with DoEvents, and reach private controls by
 * reflection. Folder builds temporary file trees, and Server starts a Python HTTP server on a
 * loopback port and makes it the default proxy. Calls that create forms or timers belong inside
 * Run, because only Run cleans them up.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MinecraftBackup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the program's windows on one thread, as Program does, and answers their modal windows.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Resolves name against the start-up folder, where Run deletes the program's saved files
        /// before each test.
        /// </summary>
        public static string Beside(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static string Stubs(string path)
        {
            // Climbs four folders from the start-up folder into stubs; GetFullPath collapses the
            // ".." parts.
            return Path.GetFullPath(Path.Combine(Application.StartupPath, "../../../../stubs", path));
        }

        // Mono's WinForms marshals every worker's completion to the first thread that used it,
        // so all tests run their windows on this one thread.
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Timers made by Dialogs, kept so Run can dispose them after each body; left running, they
        /// would answer dialogs from later tests.
        /// </summary>
        static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        static Ui()
        {
            // Runs queued actions one at a time, in order, for the life of the process;
            // IsBackground lets the test host exit while it waits.
            var thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            // Must be set before Start, giving WinForms the STA that Program's STAThread gives.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            // Each test starts without earlier settings or backup files; File.Delete does not
            // throw when a file is absent.
            foreach (string name in new[] { "Setting.ssd", "LastBackup.sd", "復元.exe" })
                File.Delete(Beside(name));
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    timers.ForEach(t => t.Dispose());
                    timers.Clear();
                    // Copied to an array first, since disposing a form removes it from OpenForms
                    // during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
                    done.Set();
                }
            });
            // The wait on done also makes the UI thread's write to error visible here.
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "UI thread timed out");
            // Keeps the UI thread's exception, with its stack trace, as the inner exception.
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>new Form1(args) shown as Application.Run shows it, after its start-up update check.</summary>
        public static Form1 Start(params string[] args)
        {
            var form = new Form1(args);
            form.Show();
            // Returns only after the form's update-check worker has finished, so tests see the
            // form's state after it.
            Until(() => !Get<System.ComponentModel.BackgroundWorker>(form, "UpdetaChecker").IsBusy);
            return form;
        }

        public static void Until(Func<bool> done, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            // DoEvents runs worker completions and timer ticks on this same thread while it waits.
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object o, string name)
        {
            // Finds private instance fields declared on the runtime type; for any other name
            // GetField gives null and GetValue throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Click(object o, string name)
        {
            object item = Get<object>(o, name);
            // Reflection lets any control or menu item with a PerformClick method be clicked.
            item.GetType().GetMethod("PerformClick").Invoke(item, null);
        }

        public static string Status(Form1 form)
        {
            return Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
        }

        /// <summary>
        /// Hands every modal window that opens from now on to answer, and records its text
        /// (a message box's message, else the title).
        /// </summary>
        public static List<string> Dialogs(Action<Form> answer)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // handled.Add is false for forms already seen, so a modal form that stays open
                    // across ticks is answered once.
                    if (!f.Modal || !f.Visible || !handled.Add(f)) continue;
                    // A form with a private msgbox_text field has that text recorded; other forms
                    // have their title recorded.
                    FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                    answer(f);
                }
            };
            timer.Start();
            timers.Add(timer);
            return texts;
        }

        /// <summary>A folder under the temporary folder holding the given files.</summary>
        public static string Folder(params string[] files)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            foreach (string file in files)
            {
                // Names may hold subfolders; each file's content is its own relative path, a known
                // text for tests to compare.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file)));
                File.WriteAllText(Path.Combine(root, file), file);
            }
            return root;
        }

        /// <summary>
        /// The stand-in download server on a free loopback port, serving folder, made the proxy of
        /// every WebClient as http_proxy makes it for the program.
        /// </summary>
        public static Process Server(string folder)
        {
            int port = FreePort();
            string script = Stubs("download/server.py");
            // Requires python3 on the PATH; the script and folder paths are quoted so spaces
            // survive.
            var server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + folder + "\"") { UseShellExecute = false });
            // Process-wide, so each later request without its own proxy goes to this server
            // whatever host its URL names.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // Process.Start returns before the script listens, so this retries connecting until
            // one succeeds.
            Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
            return server;
        }

        public static int FreePort()
        {
            // Port 0 has the system pick a free port, which Stop releases for the server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
