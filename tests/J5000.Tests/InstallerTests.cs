/*
 * Drives the install wizard as its real start-up does. Run writes the application name, installer
 * path, arguments and wait-for name into Settings.Default, then invokes the non-public
 * Program.Main through StandIns.Run, which hands back the FormWizard. Install and Next click the
 * wizard's buttons on its own thread through StandIns.On. The tests then wait on label texts of
 * the pages in the wizard's private _pages array: index 0 is the install page, 1 registration and
 * 2 the workstation page. Tests that need a particular printer list overwrite StandIns.PrinterList
 * and put the saved text back in finally, so the tests after them see the list unchanged.
 */
extern alias Installer;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Installer::J5000DiscInstaller;
using Xunit;
using Settings = Installer::J5000DiscInstaller.Properties.Settings;

namespace J5000.Tests
{
    /// <summary>
    /// The install wizard as its Program starts it, with the printer list holding what each test needs.
    /// </summary>
    public class InstallerTests
    {
        [Fact]
        public void The_wizard_installs_registers_the_printer_by_its_serial_number_and_shows_the_Workstation_page()
        {
            // The number passed here is the one the registration page is later expected to show as
            // the printer's serial number.
            string address = StandIns.StartPrinter("J5000 Register", 20261218);
            string list = File.ReadAllText(StandIns.PrinterList);
            // Replaces the whole list with this one printer, written as tab-separated name,
            // driver, port and address in the order PrinterList.ReadAll reads them. The saved text
            // goes back in finally.
            File.WriteAllText(StandIns.PrinterList, "J5000 Register\tJ5000\tIP_\t" + address + "\n");
            try
            {
                FormWizard wizard = Run("/bin/sleep", "2", "sleep.exe");
                Install(wizard);

                // Registration, back to the install page and to registration again, which reads the printer anew
                foreach (bool back in new[] { true, false })
                {
                    Next(wizard);
                    // The first pass clicks Back once registration has read the printer; the
                    // second pass stays, so the next Next leaves a page that has read the printer
                    // twice.
                    Control registration = StandIns.Field<Control[]>(wizard, "_pages")[1];
                    StandIns.WaitFor(() => StandIns.Text(registration, "SyranexPrinterSerialNumber") == "20261218", 60);
                    // Back is clicked only after both Back and Next are enabled again, which comes
                    // after the serial number has shown.
                    StandIns.WaitFor(() => StandIns.On(wizard, () => StandIns.Field<Button>(wizard, "buttonBack").Enabled && StandIns.Field<Button>(wizard, "buttonNext").Enabled));
                    if (back)
                        StandIns.On(wizard, StandIns.Field<Button>(wizard, "buttonBack").PerformClick);
                }

                Next(wizard);
                Control workstation = StandIns.Field<Control[]>(wizard, "_pages")[2];
                Assert.Equal("Syranex Workstation", StandIns.Text(workstation, "reflectionLabel1"));
                Assert.Equal("Download", StandIns.Text(workstation, "SyranexWorkstationDownloadLink"));
                Next(wizard);
                // The last Next ends the wizard itself, so the test waits for the form to be
                // disposed instead of closing it.
                StandIns.WaitFor(() => wizard.IsDisposed);
            }
            finally
            {
                File.WriteAllText(StandIns.PrinterList, list);
            }
        }

        [Fact]
        public void An_msi_installs_through_msiexec()
        {
            // The space in the file name is kept on purpose: the command line asserted below must
            // show the path exactly as it is.
            string msi = Path.Combine(StandIns.Folder, "Test App.msi");
            File.WriteAllText(msi, "package");
            // The mark is the stub log's current position, so LogSince returns only what was
            // written from here on, during this install.
            long stubs = StandIns.LogMark(StandIns.StubLog);

            FormWizard wizard = Run(msi, "/quiet", "msiexec.exe");
            Install(wizard);
            Assert.Contains("msiexec /i " + msi + " /quiet", StandIns.LogSince(StandIns.StubLog, stubs));
            StandIns.On(wizard, wizard.Close);
        }

        [Fact]
        public void An_installer_that_cannot_start_is_not_shown_as_installed_and_can_be_tried_again()
        {
            // No file of this name is written to the folder, so the installer cannot start.
            FormWizard wizard = Run(Path.Combine(StandIns.Folder, "Missing Setup.exe"), "/quiet", "Missing Setup.exe");
            Control install = StandIns.Field<Control[]>(wizard, "_pages")[0];
            Next(wizard);
            // The message the wizard shows must begin with a line reading "Exception"; Answer is
            // given DialogResult.OK to close it.
            Assert.StartsWith("Exception\n", StandIns.Answer(DialogResult.OK));
            StandIns.WaitFor(() => StandIns.Text(install, "labelXMsg") == "Test App could not be installed. Click the right arrow to try again.", 20);
            // Next being on again is what lets the user retry the install.
            Assert.True(StandIns.On(wizard, () => StandIns.Field<Button>(wizard, "buttonNext").Enabled));
            StandIns.On(wizard, wizard.Close);
        }

        [Fact]
        public void Registration_shows_the_watermark_when_no_printer_of_the_driver_is_listed()
        {
            string list = File.ReadAllText(StandIns.PrinterList);
            // The only printer listed has the driver "Generic", so the list holds no printer with
            // the wizard's driver.
            File.WriteAllText(StandIns.PrinterList, "Office Printer\tGeneric\tLPT1:\t127.0.0.1:9\n");
            try
            {
                FormWizard wizard = Run("/bin/sleep", "1", "sleep.exe");
                Install(wizard);
                Next(wizard);
                Control registration = StandIns.Field<Control[]>(wizard, "_pages")[1];
                // The label is read only after Next is on again, once the page has finished
                // looking for a printer.
                StandIns.WaitFor(() => StandIns.On(wizard, () => StandIns.Field<Button>(wizard, "buttonNext").Enabled));
                Assert.Equal("Connect the printer to read its serial number", StandIns.Text(registration, "SyranexPrinterSerialNumber"));
                StandIns.On(wizard, wizard.Close);
            }
            finally
            {
                File.WriteAllText(StandIns.PrinterList, list);
            }
        }

        /// <summary>
        /// Settings.Default is shared by all the tests, so each run sets all four values and none
        /// is left over from the test before. Main is found by name as a static non-public method
        /// and invoked with no arguments.
        /// </summary>
        private static FormWizard Run(string installer, string arguments, string waitFor)
        {
            Settings.Default["ApplicationName"] = "Test App";
            Settings.Default["InstallerPath"] = installer;
            Settings.Default["InstallerArguments"] = arguments;
            Settings.Default["InstallerWaitFor"] = waitFor;
            MethodInfo main = typeof(FormWizard).Assembly.GetType("J5000DiscInstaller.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return StandIns.Run<FormWizard>(() => main.Invoke(null, null));
        }

        /// <summary>
        /// The install page: Next starts the installer and waits for it, then Next is on again.
        /// </summary>
        private static Control Install(FormWizard wizard)
        {
            Control install = StandIns.Field<Control[]>(wizard, "_pages")[0];
            Assert.Equal("Click the right arrow to install Test App from this disc.", StandIns.Text(install, "labelXMsg"));
            Next(wizard);
            Assert.Equal("Installing, please wait...", StandIns.Text(install, "labelXMsg"));
            // Allows up to 90 seconds for the installer to end and the page to report success.
            StandIns.WaitFor(() => StandIns.Text(install, "labelXMsg") == "Test App has been installed. Click the right arrow to continue.", 90);
            Assert.True(StandIns.On(wizard, () => StandIns.Field<Button>(wizard, "buttonNext").Enabled));
            return install;
        }

        /// <summary>
        /// The click runs on the wizard's thread through StandIns.On, so the form is not touched
        /// from the test thread.
        /// </summary>
        private static void Next(FormWizard wizard)
        {
            StandIns.On(wizard, StandIns.Field<Button>(wizard, "buttonNext").PerformClick);
        }
    }
}
