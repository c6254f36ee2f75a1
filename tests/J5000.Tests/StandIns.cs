using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace J5000.Tests
{
    /// <summary>
    /// What the tests start for themselves: printer stand-ins in a printer list of this run, the
    /// update server, and the programs, each on a UI thread of its own as their Main would run them.
    /// </summary>
    internal static class StandIns
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "J5000Tests" + Process.GetCurrentProcess().Id);
        public static readonly string StubLog = Path.Combine(Folder, "stubs.log");
        public static readonly string PrinterList = Path.Combine(Folder, "printers.txt");
        public static readonly string AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Syranex Corp", "J5000");
        private static readonly string Repo = Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", "..", ".."));
        private static readonly List<Process> Started = new List<Process>();
        private static readonly Control Ui;
        private static int _hosts;
        private static string _updateLink;

        static StandIns()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(PrinterList, "");
            // The installed driver, in the spooler stand-in's driver folder
            Directory.CreateDirectory(Path.Combine(Folder, "drivers", "3"));
            File.Copy(Path.Combine(Bin, "bbbytxdrv13.dll"), Path.Combine(Folder, "drivers", "3", "bbbytxdrv13.dll"), true);
            Environment.SetEnvironmentVariable("J5000_PRINTERS", PrinterList);
            Environment.SetEnvironmentVariable("J5000_STUB_LOG", StubLog);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "msiexec") + ":" + Path.Combine(Repo, "stubs", "shutdown") + ":" + Environment.GetEnvironmentVariable("PATH"));
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Started.ForEach(process => { try { process.Kill(); } catch (Exception) { } });

            // Mono's WinForms context resumes every await and BackgroundWorker event on the first UI
            // thread of the process; each UI thread here gets a context of its own instead, as a
            // program's one UI thread has. Application.Exit ends a loop, so the loop starts again.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            ManualResetEvent ready = new ManualResetEvent(false);
            Control ui = null;
            Thread thread = new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                ready.Set();
                while (true)
                {
                    SynchronizationContext.SetSynchronizationContext(new ThreadContext(ui));
                    Application.Run();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            Ui = ui;
        }

        /// <summary>
        /// Lists a J5000 at a loopback address of its own and starts its stand-in; returns host:port.
        /// </summary>
        public static string StartPrinter(string name, uint serial)
        {
            string host = "127.0.0." + (10 + Interlocked.Increment(ref _hosts));
            string address = host + ":" + FreePort(host);
            File.AppendAllText(PrinterList, name + "\tJ5000\tIP_\t" + address + "\n");
            Start("mono", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(Bin, "Printer.exe"), name, serial));
            WaitFor(() => Document(address, "/DevMgmt/ProductStatusDyn.xml") != null);
            return address;
        }

        /// <summary>
        /// A status document read straight from the printer stand-in, or null.
        /// </summary>
        public static XDocument Document(string address, string path)
        {
            try
            {
                using (WebClient client = new WebClient())
                    return XDocument.Parse(client.DownloadString("http://" + address + path));
            }
            catch (WebException)
            {
                return null;
            }
        }

        public static string Value(string address, string path, string element)
        {
            return Document(address, path).Descendants().First(e => e.Name.LocalName == element).Value;
        }

        public static string SpoolFolder(string name)
        {
            return Path.Combine(Folder, "spool", name);
        }

        /// <summary>
        /// The update server's folder made by its script and served on a free port; returns the
        /// update link.
        /// </summary>
        public static string UpdateLink()
        {
            if (_updateLink == null)
            {
                string www = Path.Combine(Folder, "www");
                Start("python3", string.Format("\"{0}\" \"{1}\"", Path.Combine(Repo, "stubs", "UpdateServer", "make.py"), www)).WaitForExit();
                int port = FreePort("127.0.0.1");
                Start("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory \"{1}\"", port, www));
                _updateLink = "http://127.0.0.1:" + port + "/J5000Update.xml";
                WaitFor(() => { try { return new WebClient().DownloadString(_updateLink).Length > 0; } catch (WebException) { return false; } });
            }
            return _updateLink;
        }

        public static Process Start(string program, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            Started.Add(process);
            return process;
        }

        /// <summary>
        /// Runs start on the UI thread and waits for the form it opens.
        /// </summary>
        public static T Open<T>(Action start) where T : Form
        {
            List<Form> before = Forms();
            Post(Ui, start);
            return WaitFor(() => Forms().OfType<T>().FirstOrDefault(form => !before.Contains(form)));
        }

        /// <summary>
        /// Runs a program's Main, which runs its own message loop, on a thread of its own and
        /// waits for the form it opens.
        /// </summary>
        public static T Run<T>(Action main) where T : Form
        {
            List<Form> before = Forms();
            Thread thread = new Thread(() =>
            {
                Control control = new Control();
                control.CreateControl();
                SynchronizationContext.SetSynchronizationContext(new ThreadContext(control));
                main();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return WaitFor(() => Forms().OfType<T>().FirstOrDefault(form => !before.Contains(form)));
        }

        /// <summary>
        /// An open form of this type, or null.
        /// </summary>
        public static T Find<T>() where T : Form
        {
            return Forms().OfType<T>().LastOrDefault();
        }

        public static void On(Control control, Action action)
        {
            control.Invoke(action);
        }

        /// <summary>
        /// Hands the action to the control's UI thread without waiting, for one that opens a dialog.
        /// </summary>
        public static void Post(Control control, Action action)
        {
            control.BeginInvoke(action);
        }

        public static T On<T>(Control control, Func<T> read)
        {
            return (T)control.Invoke(read);
        }

        /// <summary>
        /// The text of the owner's control of that field name, read on its UI thread.
        /// </summary>
        public static string Text(Control owner, string control)
        {
            return On(owner, () => Field<Control>(owner, control).Text);
        }

        /// <summary>
        /// A private field of the object, such as a form's control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Waits for a dialog with a button for this result, clicks it and returns what the
        /// dialog said.
        /// </summary>
        public static string Answer(DialogResult result, int seconds = 30)
        {
            return Dialog(dialog =>
            {
                Button button = Controls(dialog).OfType<Button>().FirstOrDefault(b => b.DialogResult == result || b.Text == result.ToString());
                if (button == null)
                    return null;
                string said = dialog.Text + "\n" + string.Join("\n", Controls(dialog).Select(c => c.Text));
                button.PerformClick();
                return said;
            }, seconds);
        }

        /// <summary>
        /// Waits for a modal dialog that the handler takes (answers non-null) and returns the
        /// handler's answer.
        /// </summary>
        public static string Dialog(Func<Form, string> handle, int seconds = 30)
        {
            return WaitFor(() =>
            {
                foreach (Form form in Forms())
                {
                    string answer = On(form, () => form.Modal ? handle(form) : null);
                    if (answer != null)
                        return answer;
                }
                return null;
            }, seconds);
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Controls(control))
                    yield return child;
            }
        }

        public static T WaitFor<T>(Func<T> read, int seconds = 30)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (true)
            {
                T value = default(T);
                try
                {
                    value = read();
                }
                catch (Exception e) when (e is InvalidOperationException || e is ObjectDisposedException)
                {
                }
                if (!EqualityComparer<T>.Default.Equals(value, default(T)))
                    return value;
                if (stopwatch.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("Waited " + seconds + " s in vain");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The log file's text written after the mark (its length when the mark was taken).
        /// </summary>
        public static string LogSince(string file, long mark)
        {
            string text = File.Exists(file) ? File.ReadAllText(file) : "";
            return text.Substring((int)Math.Min(mark, text.Length));
        }

        public static long LogMark(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file).Length : 0;
        }

        private static List<Form> Forms()
        {
            return Application.OpenForms.Cast<Form>().ToList();
        }

        private static int FreePort(string host)
        {
            TcpListener listener = new TcpListener(IPAddress.Parse(host), 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Posts to the UI thread that made the control.
        /// </summary>
        private class ThreadContext : SynchronizationContext
        {
            private readonly Control _control;

            public ThreadContext(Control control)
            {
                _control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _control.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _control.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
