/*
 * Exercises the SWFWUpdater program in two ways. One way runs it as a separate mono process with
 * -quickcheck and compares its exit code. The other calls its non-public Program.Main by
 * reflection in this process and drives the resulting Form1. Form tests read private controls by
 * field name, read them on the form's thread through On, and post clicks through Post. Message
 * boxes are answered through Answer. Some tests mark a log's end before acting and then inspect
 * only the text appended after it.
 */
extern alias Updater;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using Updater::SWFWUpdater;
using Xunit;

namespace J5000.Tests
{
    /// <summary>
    /// SWFWUpdater as its Program starts it, against the update server and printer stand-ins.
    /// </summary>
    public class UpdaterTests
    {
        /// <summary>
        /// The restart test clears the SWFWUpdater value under this key first and then reads it
        /// back.
        /// </summary>
        private const string RunOnce = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";
        private static readonly string Log = Path.Combine(StandIns.AppData, "SWFWUpdater", "SWFWUpdater.log");
        /// <summary>
        /// Arguments are a flag followed directly by its value with no space, as in "-swver2.3.0".
        /// </summary>
        private readonly string _link = "-updatelink" + StandIns.UpdateLink();

        /// <summary>
        /// "-swver2.3.0" alone expects exit code 3. The firmware sets expect 2, with or without
        /// "-swver2.4.0". A driver version alongside "-swver2.4.0" expects 1.
        /// </summary>
        [Theory]
        [InlineData("-swver2.3.0", 3)]
        [InlineData("-swver2.4.0 -fwprinter\"J5000 Quick\" -mainfwverJPFZFN1405AR -fwver3.12 -pgaver28 -ethernetTrue", 2)]
        [InlineData("-swver2.4.0 -printerdriverver1.1.0.0", 1)]
        [InlineData("-fwprinter\"J5000 Quick\" -mainfwverJPFZFN1405AR -fwver3.12 -pgaver28 -ethernetTrue", 2)]
        public void Quick_check_exits_with_what_is_newer(string versions, int exitCode)
        {
            Assert.Equal(exitCode, QuickCheck(_link + " " + versions));
        }

        [Theory]
        [InlineData("-swver2.3.0")]
        [InlineData("-fwprinter\"J5000 Quick\" -mainfwverJPFZFN1405AR -fwver3.12 -pgaver28 -ethernetTrue")]
        public void Quick_check_without_the_update_server_exits_0(string versions)
        {
            // The link points at loopback port 9, so no update list is fetched, and the check is
            // expected to exit 0.
            Assert.Equal(0, QuickCheck("-updatelinkhttp://127.0.0.1:9/J5000Update.xml " + versions));
        }

        [Fact]
        public void The_window_lists_what_is_new_and_opens_each_change_list()
        {
            Form1 form = Run(_link, "-swver2.3.0", "-printerdriverver1.0.0.0");
            PanelEx message = StandIns.Field<PanelEx>(form, "panelExMessage");
            // Waits until the message text mentions "available" and returns it; the text is read
            // on the form's thread.
            string text = StandIns.WaitFor(() => StandIns.On(form, () => message.Text.Contains("available") ? message.Text : null));
            Assert.Contains("Software update available", text);
            Assert.Contains("Printer driver update available", text);
            Assert.True(StandIns.On(form, () => StandIns.Field<ButtonX>(form, "buttonXUpdate").Visible));

            // The handler is private, so it is invoked by reflection with the link names a click
            // on the markup would supply.
            MethodInfo linkClick = typeof(Form1).GetMethod("panelExMessage_MarkupLinkClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Posted rather than run with On, so the test thread stays free to answer the dialog
            // the handler opens.
            StandIns.Post(form, () => linkClick.Invoke(form, new object[] { message, new MarkupLinkClickEventArgs("", "SWChanges") }));
            Assert.Contains("Ink cost per label of the last job", StandIns.Answer(DialogResult.OK));
            StandIns.Post(form, () => linkClick.Invoke(form, new object[] { message, new MarkupLinkClickEventArgs("", "PrinterDriverChanges") }));
            Assert.Contains("Label sizes up to 8.5 inches", StandIns.Answer(DialogResult.OK));
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void Update_installs_the_software_and_the_driver_then_the_restart_writes_RunOnce_and_shuts_down()
        {
            // Passing false ignores a missing value, so the later check sees only what this run
            // writes.
            Registry.CurrentUser.CreateSubKey(RunOnce).DeleteValue("SWFWUpdater", false);
            // Log marks let LogSince return only the lines appended during this test.
            long stubs = StandIns.LogMark(StandIns.StubLog);
            long log = StandIns.LogMark(Log);

            // The -runafter value is what the restart step is expected to write into RunOnce.
            Form1 form = Run(_link, "-swver2.3.0", "-printerdriverver1.0.0.0", "-runafter/bin/true");
            ClickUpdate(form);
            Assert.Contains("The computer must restart", StandIns.Answer(DialogResult.Yes, 60));
            StandIns.WaitFor(() => form.IsDisposed);

            Assert.Contains("UpdateDriver success.", StandIns.LogSince(Log, log));
            string asked = StandIns.LogSince(StandIns.StubLog, stubs);
            Assert.Contains("StatusJ5000.msi /quiet /norestart", asked);
            Assert.Contains("shutdown -r -t 00", asked);
            Assert.Equal("/bin/true", Registry.CurrentUser.OpenSubKey(RunOnce).GetValue("SWFWUpdater"));
        }

        [Fact]
        public void A_firmware_update_the_printer_does_not_take_up_ends_in_the_firmware_error()
        {
            StandIns.StartPrinter("J5000 Old PGA", 6);
            Form1 form = Run(_link, "-swver2.4.0", "-fwprinterJ5000 Old PGA", "-mainfwverJPFZFN1405AR", "-fwver3.12", "-pgaver28", "-ethernetTrue");
            ClickUpdate(form);

            PanelEx message = StandIns.Field<PanelEx>(form, "panelExMessage");
            StandIns.WaitFor(() => StandIns.On(form, () => message.Text) == "The printer firmware could not be updated.", 60);
            Assert.Contains("The printer firmware could not be updated.", StandIns.Answer(DialogResult.OK));
        }

        [Fact]
        public void An_installer_that_fails_ends_in_the_software_error()
        {
            string failing = Path.Combine(StandIns.Folder, "failing");
            Directory.CreateDirectory(failing);
            // A shell script named msiexec.exe that exits with status 1.
            File.WriteAllText(Path.Combine(failing, "msiexec.exe"), "#!/bin/sh\nexit 1\n");
            StandIns.Start("chmod", "+x \"" + Path.Combine(failing, "msiexec.exe") + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder makes this script the msiexec that the updater finds first.
            Environment.SetEnvironmentVariable("PATH", failing + ":" + path);
            try
            {
                Form1 form = Run(_link, "-swver2.3.0");
                ClickUpdate(form);
                Assert.Contains("The software could not be updated.", StandIns.Answer(DialogResult.OK, 60));
                StandIns.WaitFor(() => form.IsDisposed);
            }
            finally
            {
                // Restores PATH even when an assertion fails, so later tests are unaffected.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        private static int QuickCheck(string arguments)
        {
            // The executable path is quoted so spaces in it survive; -quickcheck goes last.
            Process updater = StandIns.Start("mono", "\"" + Path.Combine(StandIns.Bin, "SWFWUpdater.exe") + "\" " + arguments + " -quickcheck");
            // Fails the test if the process has not exited within 60000 ms.
            Assert.True(updater.WaitForExit(60000));
            return updater.ExitCode;
        }

        internal static Form1 Run(params string[] args)
        {
            // Program is looked up by name because it is not accessible here; Main is static and
            // non-public.
            MethodInfo main = typeof(Form1).Assembly.GetType("SWFWUpdater.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // The args array is wrapped so that it is passed as Main's single string[] parameter.
            return StandIns.Run<Form1>(() => main.Invoke(null, new object[] { args }));
        }

        internal static void ClickUpdate(Form1 form)
        {
            ButtonX update = StandIns.Field<ButtonX>(form, "buttonXUpdate");
            // The update button only becomes visible once the form shows updates, so clicking
            // earlier would do nothing.
            StandIns.WaitFor(() => StandIns.On(form, () => update.Visible));
            StandIns.Post(form, update.PerformClick);
        }
    }
}
