/*
 * Starts the status window as a single-instance Windows Forms application. A second launch does
 * not open another window; it hands its command line to the running FormMain and brings that
 * window to the front.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using VelveRa;

namespace StatusJ5000
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Element zero of this array is the executable path.
            string[] args = Environment.GetCommandLineArgs();

            SingleInstanceController controller = new SingleInstanceController();
            controller.Run(args);
            
        }
    }

    public class SingleInstanceController : WindowsFormsApplicationBase
    {
        public SingleInstanceController()
        {
            IsSingleInstance = true;
            this.StartupNextInstance += this_StartupNextInstance;
        
        }

        /// <summary>
        /// Runs in the first instance when the program is launched again. With at least three
        /// entries, index 2 is passed as the process argument and index 1 as the printer name.
        /// </summary>
        void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
        {
            FormMain form = MainForm as FormMain;
            if (e.CommandLine.Count > 2)
            {
                form.CommandLineProcess(e.CommandLine[2]);
                form.CommandLinePrinterName(e.CommandLine[1]);
            }
            // Setting TopMost and then clearing it raises the window above the others without
            // keeping it pinned on top.
            form.TopMost = true;
            form.TopMost = false;
        }
        protected override void OnCreateMainForm()
        {
            MainForm = new FormMain();
        }
    }
}
