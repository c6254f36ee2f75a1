/*
 * Drives the StatusJ5000 windows in this process, each on the shared UI thread that StandIns sets
 * up, and finds their controls by private field name through reflection. Some tests instead start
 * copies of the program as separate mono processes, with App.config edited, and follow them
 * through the log file in common application data. What the printer really did is checked by
 * reading its HTTP status documents directly, and printer conditions are set by PUT requests to
 * it. Settings.Default is shared by all these windows, so tests set the values they depend on
 * before opening a window.
 */
extern alias Status;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Status::StatusJ5000;
using Status::StatusJ5000.Controls;
using Xunit;
using Settings = Status::StatusJ5000.Properties.Settings;

namespace J5000.Tests
{
    /// <summary>
    /// StatusJ5000's main window and what it opens, each against a printer stand-in of its own.
    /// </summary>
    public class StatusTests
    {
        /// <summary>
        /// The program's log; tests take its length as a mark before acting and then search only
        /// the text appended after it.
        /// </summary>
        private static readonly string Log = Path.Combine(StandIns.AppData, "StatusJ5000.log");

        [Fact]
        public void The_window_shows_the_printer_status_and_ink_levels()
        {
            StandIns.StartPrinter("J5000 Window", 11);
            FormMain form = Open("J5000 Window");

            // The ink label holds markup, with br tags between the colours; a freshly started
            // printer reports every cartridge at 100%.
            Assert.Equal("Cyan 100%<br/>Magenta 100%<br/>Yellow 100%<br/>Black 100%", StandIns.Text(form, "labelXInk"));
            // Closing goes through Invoke, as WinForms controls must be touched on the thread that
            // created them.
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void A_second_start_with_a_printer_and_Align_aligns_that_printer_in_the_running_window()
        {
            string named = StandIns.StartPrinter("J5000 Second", 12);
            string shown = StandIns.StartPrinter("J5000 Shown", 13);
            // Without paper the alignment is sent at once, on the printer it was read from
            Command(named, "paper out");
            // Inserts a FirstLaunch False setting right after the settings opening tag in a copy
            // of the program, so neither instance starts the first-launch set up.
            string program = "\"" + Path.Combine(Copy("StatusJ5000Second", "<StatusJ5000.Properties.Settings>", "<StatusJ5000.Properties.Settings>" + Setting("FirstLaunch", "False")), "StatusJ5000.exe") + "\"";
            long log = StandIns.LogMark(Log);
            Process first = StandIns.Start("mono", program + " \"J5000 Shown\"");
            // The first instance is given up to 60 s to reach its updater quick check, so it is
            // fully running before the second start.
            StandIns.WaitFor(() => StandIns.LogSince(Log, log).Contains("Updater quick check"), 60);

            Process second = StandIns.Start("mono", program + " \"J5000 Second\" Align");
            // The second start is expected to end on its own within 30 s; the alignment it asks
            // for is carried out by the first, running instance.
            Assert.True(second.WaitForExit(30000));
            StandIns.WaitFor(() => StandIns.LogSince(Log, log).Contains("Align cartridges button clicked"));
            // The named printer leaves calibrationRequired while the printer shown in the window
            // keeps it, which proves the alignment went to the printer given on the command line.
            StandIns.WaitFor(() => !StandIns.Document(named, "/DevMgmt/ProductStatusDyn.xml").ToString().Contains("calibrationRequired"));
            Assert.Contains("calibrationRequired", StandIns.Document(shown, "/DevMgmt/ProductStatusDyn.xml").ToString());
            // The first instance is a separate process, so it is still running and has to be
            // killed here rather than closed.
            Assert.False(first.HasExited);
            first.Kill();
        }

        [Fact]
        public void Printer_details_show_serial_numbers_address_and_factory_offsets()
        {
            string address = StandIns.StartPrinter("J5000 Details", 4712);
            FormMain form = Open("J5000 Details");

            // Posted, not invoked, so the test thread is not held while the click opens the
            // details window.
            StandIns.Post(form, StandIns.Field<ButtonX>(form, "buttonXDetails").PerformClick);
            FormPrinterDetails details = StandIns.WaitFor(() => StandIns.Find<FormPrinterDetails>());
            // The labels are filled after the window reads the printer, so the test waits; the
            // text joins the CN serial and the plain serial 4712.
            StandIns.WaitFor(() => StandIns.Text(details, "labelXSerialNumberString") == "CN00004712, 4712");
            Assert.Equal(address, StandIns.Text(details, "labelXIPAddressString"));
            // The same TOF 120 and Horiz 16 that LX2000Tests reads from the Torlafen record.
            Assert.Equal("TOF: 120 Present: 310 Cut: 450 Horiz: 16", StandIns.Text(details, "labelXFactoryOffsetValues"));
            Assert.Equal("Paper In", StandIns.Text(details, "labelXPaperStatusString"));
            StandIns.On(details, details.Close);
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void The_testing_form_reads_the_status_sends_commands_files_and_raw_data_aligns_and_keeps_the_beta_box()
        {
            string address = StandIns.StartPrinter("J5000 Testing", 13);
            FormMain form = Open("J5000 Testing");
            FormTesting testing = OpenTesting(form);

            // Waiting for the firmware label is the sign that the testing form has read the status
            // once.
            StandIns.WaitFor(() => StandIns.Text(testing, "labelX_FwVer") == "FW Version:  JPFZFN1404AR  (2016-02-08)");
            Assert.Equal("C=100 M=100 Y=100 K=100", StandIns.Text(testing, "labelX_inkRemaining"));
            Assert.Equal("3.12 2016-02 (EBC4) (27)", StandIns.Text(testing, "labelX_torlafenFirmwareVersion"));

            // Click sets the command text box and presses the button in one UI-thread call, so the
            // text is in place before the send.
            Click(testing, "buttonX_sendCommand", "textBoxX_commandToSend", "cover open");
            Click(testing, "buttonX_getStatus");
            Assert.Contains("coverOpen", StandIns.Text(testing, "labelX_printerStatus"));
            // One command sent so far, so the Torlafen record number is 1.
            Assert.Equal("1", StandIns.Text(testing, "labelX_torlafenRecordNum"));

            string commandFile = Path.Combine(StandIns.Folder, "close.txt");
            File.WriteAllText(commandFile, "cover close");
            Click(testing, "buttonX_sendFile", "textBoxX_fileToSend", commandFile);
            Click(testing, "buttonX_getStatus");
            Assert.DoesNotContain("coverOpen", StandIns.Text(testing, "labelX_printerStatus"));

            string printFile = Path.Combine(StandIns.Folder, "direct.prn");
            File.WriteAllText(printFile, "direct label");
            // SendDirect answers the box the send shows first; the direct print then makes the
            // printer's page count 1.
            SendDirect(testing, printFile);
            StandIns.WaitFor(() => Pages(address) == 1);

            // The reset test prints a second page and leaves the printer no longer asking for
            // calibration.
            Click(testing, "buttonXResetTest");
            StandIns.WaitFor(() => Pages(address) == 2);
            // Value takes the whole text of the ProductStatusDyn element, which includes the
            // status words.
            Assert.DoesNotContain("calibrationRequired", StandIns.Value(address, "/DevMgmt/ProductStatusDyn.xml", "ProductStatusDyn"));

            // Ticking the beta box writes Settings.Default.BetaUpdates at once, and unticking
            // clears it again.
            StandIns.On(testing, () => StandIns.Field<CheckBoxX>(testing, "checkBoxXBetaUpdates").Checked = true);
            Assert.True(Settings.Default.BetaUpdates);
            StandIns.On(testing, () => StandIns.Field<CheckBoxX>(testing, "checkBoxXBetaUpdates").Checked = false);
            Assert.False(Settings.Default.BetaUpdates);
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void First_launch_set_up_primes_the_printhead_then_aligns_and_is_done()
        {
            string address = StandIns.StartPrinter("J5000 First", 14);
            // First launch on, so the cartridge tab starts with the welcome text and the
            // first-launch Next button.
            FormMain form = Open("J5000 First", true);
            CartridgeControl cartridge = Tab<CartridgeControl>(form, "tabPageCartridge", "cartridgeControl");

            Assert.Contains("Welcome", StandIns.Text(cartridge, "labelXFirstLaunchInstructions"));
            // Four Next clicks walk through Steps 1 to 4 of the first-launch instructions.
            foreach (string step in new[] { "Step 1", "Step 2", "Step 3", "Step 4" })
            {
                Click(cartridge, "buttonXFirstNext");
                Assert.Contains(step, StandIns.Text(cartridge, "labelXFirstLaunchInstructions"));
            }

            // Priming goes on until the printer asks for calibration, which an alignment has stopped
            using (WebClient client = new WebClient())
                client.UploadString("http://" + address + "/DevMgmt/InternalPrintDyn.xml", "POST", "<InternalPrintDyn><JobType>alignmentPage</JobType></InternalPrintDyn>");
            // This Next starts priming, which the posted alignment-page job has left without a
            // calibration request to stop on.
            Click(cartridge, "buttonXFirstNext");
            Assert.Contains("priming", StandIns.Text(cartridge, "labelXFirstLaunchInstructions"));
            // Its polls six seconds apart last five minutes; 50 polls without a pause take some 40 s here
            Thread.Sleep(50000);
            // Next is still hidden after the wait, so priming has not ended early.
            Assert.False(StandIns.On(cartridge, () => StandIns.Field<ButtonX>(cartridge, "buttonXFirstNext").Visible));
            // Next reappearing after this command shows that priming ended on the printer's new
            // condition.
            Command(address, "new cartridges");
            StandIns.WaitFor(() => StandIns.On(cartridge, () => StandIns.Field<ButtonX>(cartridge, "buttonXFirstNext").Visible));

            Click(cartridge, "buttonXFirstNext");
            Assert.Contains("Step 3", StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            // FirstLaunch stays true in the middle of the alignment and only turns false once it
            // has run to its end.
            Assert.True(Settings.Default.FirstLaunch);
            Click(cartridge, "buttonXNext");
            Assert.Contains("Step 4", StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            FinishAlignment(cartridge);

            StandIns.WaitFor(() => !Settings.Default.FirstLaunch);
            // Two pages: one from the posted alignment-page job and one printed by the alignment
            // itself, which prints one as the Align test shows.
            Assert.Equal(2, Pages(address));
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void Align_asks_to_close_an_open_cover_then_runs_to_its_end()
        {
            string address = StandIns.StartPrinter("J5000 Align", 15);
            FormMain form = Open("J5000 Align");
            CartridgeControl cartridge = Tab<CartridgeControl>(form, "tabPageCartridge", "cartridgeControl");

            // Step 1 needs no page; Step 2 prints one, which Pages confirms.
            Click(cartridge, "buttonXAlignPrinthead");
            Assert.Contains("Step 1", StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            Click(cartridge, "buttonXNext");
            Assert.Contains("Step 2", StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            Assert.Equal(1, Pages(address));
            Click(cartridge, "buttonXNext");
            Assert.Contains("Step 3", StandIns.Text(cartridge, "labelXCartridgeInstructions"));

            // The cover is opened before the Next of Step 3, so the program checks it and shows
            // its message box.
            Command(address, "cover open");
            // Posted, because the message box is modal and Invoke would wait until it closed.
            StandIns.Post(cartridge, StandIns.Field<ButtonX>(cartridge, "buttonXNext").PerformClick);
            StandIns.WaitFor(() => StandIns.Find<FormMessageBox>());
            // The cover is closed before OK is pressed, so the alignment can go on once the box is
            // answered.
            Command(address, "cover close");
            Assert.Contains("Close the printer cover", StandIns.Answer(DialogResult.OK));
            FinishAlignment(cartridge);

            // The options panel shows again once the alignment has finished.
            Assert.True(StandIns.On(cartridge, () => StandIns.Field<PanelEx>(cartridge, "panelExCartridgeOptions").Visible));
            // The page count is still 1: the cover stop prints no further page.
            Assert.Equal(1, Pages(address));
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void Clean_sends_the_clean_to_the_printer_and_shows_its_progress()
        {
            string address = StandIns.StartPrinter("J5000 Clean", 16);
            FormMain form = Open("J5000 Clean");
            CartridgeControl cartridge = Tab<CartridgeControl>(form, "tabPageCartridge", "cartridgeControl");

            Click(cartridge, "buttonXCleanPrinthead");
            Assert.Contains("Cleaning the printhead", StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            // Value takes the first ConsumablePercentageLevelRemaining element, and it falling
            // from 100 to 97 shows the clean reached the printer.
            StandIns.WaitFor(() => StandIns.Value(address, "/DevMgmt/ConsumableConfigDyn.xml", "ConsumablePercentageLevelRemaining") == "97");
            // The clean itself then takes 70 s; the window is closed before
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void Change_cartridge_steps_through_to_its_end()
        {
            StandIns.StartPrinter("J5000 Change", 17);
            FormMain form = Open("J5000 Change");
            CartridgeControl cartridge = Tab<CartridgeControl>(form, "tabPageCartridge", "cartridgeControl");

            // Three Next clicks move through Steps 2 to 4, after which the button reads Finish.
            Click(cartridge, "buttonXChangeCartridge");
            foreach (string step in new[] { "Step 2", "Step 3", "Step 4" })
            {
                Click(cartridge, "buttonXNext");
                Assert.Contains(step, StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            }
            Assert.Equal("Finish", StandIns.Text(cartridge, "buttonXNext"));
            Click(cartridge, "buttonXNext");
            // Finish returns the cartridge tab to its options panel.
            Assert.True(StandIns.On(cartridge, () => StandIns.Field<PanelEx>(cartridge, "panelExCartridgeOptions").Visible));
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void After_a_job_the_cost_page_shows_cost_per_label_and_labels_remaining_and_keeps_a_changed_price()
        {
            string address = StandIns.StartPrinter("J5000 Cost", 18);
            // Prices are set and the last job name is emptied before the window opens, so the wait
            // below only ends on this test's own job.
            Settings.Default.ColorCartridgeCost = 28.95;
            Settings.Default.BlackCartridgeCost = 54.95;
            Settings.Default.LastPrintJobName = "";
            FormMain form = Open("J5000 Cost");

            Directory.CreateDirectory(StandIns.SpoolFolder("J5000 Cost"));
            // A form feed splits the file into two labels, and the page count is expected to reach
            // 2.
            File.WriteAllText(Path.Combine(StandIns.SpoolFolder("J5000 Cost"), "quote.prn"), "label one\flabel two");
            StandIns.WaitFor(() => Settings.Default.LastPrintJobName == "quote.prn");
            StandIns.WaitFor(() => Pages(address) == 2);

            // Tab selects the cost page on the UI thread before the control is returned, as a user
            // would open it.
            CostControl cost = Tab<CostControl>(form, "tabPageCost", "costControl");
            // 2 labels, 6019 cyan drops: 28.95 * 6019000 / 3188571429 / 2 per label, 3188571429 / 3009500 labels
            string text = StandIns.WaitFor(() =>
            {
                // Refresh is pressed again every second until the cost text shows a Cyan line.
                Click(cost, "buttonXRefresh");
                System.Threading.Thread.Sleep(1000);
                return StandIns.Text(cost, "labelXCostInfo").Contains("Cyan") ? StandIns.Text(cost, "labelXCostInfo") : null;
            });
            Assert.Contains("File: quote.prn", text);
            // Cost per label 28.95 times 6019000 over 3188571429 is 0.05465, halved to 0.0273 and
            // shown as 0.027; 3188571429 over 3009500 drops per label is 1059.5, shown as 1059
            // whole labels.
            Assert.Contains("Cyan: 0.027, 1059 labels remain", text);
            Assert.Contains("Labels in the last job: 2", text);

            // Setting the colour price on the UI thread writes Settings.Default.ColorCartridgeCost
            // at once.
            StandIns.On(cost, () => StandIns.Field<DoubleInput>(cost, "doubleInputColorCost").Value = 30.5);
            Assert.Equal(30.5, Settings.Default.ColorCartridgeCost);
            StandIns.On(form, form.Close);
        }

        [Fact]
        public void With_a_newer_version_the_update_check_asks_and_Yes_starts_the_updater_and_closes()
        {
            StandIns.StartPrinter("J5000 Update", 20);
            // A copy of the program, its App.config pointed at this run's update server
            string copy = Copy("StatusJ5000", "http://127.0.0.1:8000/J5000Update.xml", StandIns.UpdateLink());
            // The updater's own log, under the same application data folder, marked like the
            // program's log.
            string updaterLog = Path.Combine(StandIns.AppData, "SWFWUpdater", "SWFWUpdater.log");
            long log = StandIns.LogMark(updaterLog);
            long statusLog = StandIns.LogMark(Log);

            // The copy is started directly with the printer name, so it reads the printer and
            // checks the edited update link.
            Process status = StandIns.Start("mono", "\"" + Path.Combine(copy, "StatusJ5000.exe") + "\" \"J5000 Update\"");
            // xdotool waits for a window titled exactly Update Available and presses Return in it,
            // which the test expects to choose Yes.
            StandIns.Start("xdotool", "search --sync --name \"^Update Available$\" key --window %@ Return");
            // After Yes the program starts the updater and closes, so it must exit within 60 s.
            Assert.True(status.WaitForExit(60000));
            // The printer's versions and the driver's, from the spooler stand-in's driver folder
            Assert.Contains("-fwprinter\"J5000 Update\" -mainfwverJPFZFN1404AR -fwver3.12 -pgaver27 -printerdriverver1.0.0.0 -ethernetTrue -updatelink", StandIns.LogSince(Log, statusLog));
            // The updater logs RunAfter with the copy's exe, so it is told to start that program
            // again afterwards.
            StandIns.WaitFor(() => StandIns.LogSince(updaterLog, log).Contains("RunAfter: " + Path.Combine(copy, "StatusJ5000.exe")));
            // The updater was started by the program, not through StandIns.Start, so it is not in
            // the list killed on unload and is ended here.
            StandIns.Start("pkill", "-f " + Path.Combine(copy, "SWFWUpdater")).WaitForExit();
        }

        [Fact]
        public void A_crash_writes_its_report_and_the_support_report_zips_the_logs_and_that_crash()
        {
            StandIns.StartPrinter("J5000 Report", 19);
            string crash = Path.Combine(StandIns.AppData, "Crashes", "StatusJ5000Crash.zip");
            // Deleting the crash zip from an earlier run makes the later File.Exists prove that
            // this crash wrote it.
            File.Delete(crash);
            FormMain form = Open("J5000 Report");

            // What WinForms does with an exception the UI thread leaves unhandled
            StandIns.Post(form, () => Application.OnThreadException(new InvalidOperationException("Test crash")));
            // Answer presses OK and returns the dialog's title and control texts, which name where
            // the crash report is saved.
            Assert.Contains("Crash Report will be saved here", StandIns.Answer(DialogResult.OK));
            Assert.True(File.Exists(crash));
            // Every main window of this run hooked a handler of its own; they report alike
            try
            {
                // Further crash boxes are answered until none appears within 5 s, the
                // TimeoutException ending the loop.
                while (true)
                    StandIns.Answer(DialogResult.OK, 5);
            }
            catch (TimeoutException)
            {
            }
            // The crash handling closes and disposes the window.
            StandIns.WaitFor(() => form.IsDisposed);

            // A fresh main window is opened for the support report.
            form = Open("J5000 Report");
            string report = Path.Combine(StandIns.Folder, "support.zip");
            // Posted, because the click opens a modal save dialog.
            StandIns.Post(form, StandIns.Field<ButtonX>(form, "buttonXSupportReport").PerformClick);
            StandIns.Dialog(dialog =>
            {
                // The save dialog is recognised by its file name box showing
                // J5000SupportReport.zip; the full path is typed in its place and Save pressed,
                // and the non-null result ends the wait.
                ComboBox fileName = StandIns.Controls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text == "J5000SupportReport.zip");
                if (fileName == null)
                    return null;
                fileName.Text = report;
                StandIns.Controls(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                return report;
            });
            // Building the zip can take a while, so the closing message is given 60 s; its text
            // contains the report's path.
            Assert.Contains(report, StandIns.Answer(DialogResult.OK, 60));
            using (ZipArchive zip = ZipFile.OpenRead(report))
            {
                string[] names = zip.Entries.Select(entry => entry.Name).ToArray();
                Assert.Contains("J5000.txt", names);
                Assert.Contains("StatusJ5000.log", names);
                Assert.Contains("StatusJ5000Crash.zip", names);
                // Besides the logs, the zip holds the crash zip and an XML file named after the
                // printer.
                Assert.Contains("J5000 Report-IoMgmtAdapters.SyranexStatusJ5000.xml", names);
            }
            // The crash zip is gone from its folder after it has been put into the report.
            Assert.False(File.Exists(crash));
            StandIns.On(form, form.Close);
        }

        /// <summary>
        /// The main window as the program opens it, switched to the printer as a second start
        /// would, once it shows that printer's status.
        /// </summary>
        internal static FormMain Open(string printer, bool firstLaunch = false)
        {
            // FirstLaunch chooses between the first-launch set up and the normal cartridge tab.
            Settings.Default.FirstLaunch = firstLaunch;
            // Set to now before the window opens, so the window sees an update check made just
            // now.
            Settings.Default.LastUpdateCheck = DateTime.Now;
            // Shown on the shared UI thread; Open returns the new FormMain by comparing the open
            // forms before and after.
            FormMain form = StandIns.Open<FormMain>(() => new FormMain().Show());
            // Switches the window to the printer through the same call a second start with a
            // printer name uses.
            StandIns.On(form, () => form.CommandLinePrinterName(printer));
            // Every freshly started printer reports calibrationRequired, so this bold status text
            // shows the window has read this printer.
            StandIns.WaitFor(() => StandIns.Text(form, "labelXStatus") == "<b>Calibration required</b>");
            return form;
        }

        internal static FormTesting OpenTesting(FormMain form)
        {
            // Posted, so the test thread is not held if the testing form opens modally.
            StandIns.Post(form, StandIns.Field<ButtonX>(form, "buttonXTesting").PerformClick);
            return StandIns.WaitFor(() => StandIns.Find<FormTesting>());
        }

        /// <summary>
        /// Sends the file straight to the printer from the testing form and answers the box that
        /// the send shows first.
        /// </summary>
        internal static void SendDirect(FormTesting testing, string file)
        {
            // The path goes into the text box on the UI thread before the send button is pressed.
            StandIns.On(testing, () => StandIns.Field<TextBoxX>(testing, "textBoxX_fileToSendHP").Text = file);
            StandIns.Post(testing, StandIns.Field<ButtonX>(testing, "buttonX_sendFileHP").PerformClick);
            StandIns.Answer(DialogResult.OK);
        }

        /// <summary>
        /// A copy of the program in a folder of this name, with the text in its App.config replaced;
        /// returns the folder.
        /// </summary>
        private static string Copy(string name, string text, string replacement)
        {
            string copy = Path.Combine(StandIns.Folder, name);
            // Copies every file under Bin, subfolders included; File.Copy does not overwrite, so a
            // second Copy with the same name in one run throws.
            foreach (string file in Directory.GetFiles(StandIns.Bin, "*", SearchOption.AllDirectories))
            {
                // The Bin prefix and the leading '/' are stripped so the relative path combines
                // under the copy folder.
                string target = Path.Combine(copy, file.Substring(StandIns.Bin.Length).TrimStart('/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            string config = Path.Combine(copy, "StatusJ5000.exe.config");
            // Replace changes every occurrence of the text, and leaves the config as it was if the
            // text is absent.
            File.WriteAllText(config, File.ReadAllText(config).Replace(text, replacement));
            return copy;
        }

        private static string Setting(string name, string value)
        {
            // Setting("FirstLaunch", "False") gives a setting element named FirstLaunch,
            // serialized as String, with a value element holding False.
            return "<setting name=\"" + name + "\" serializeAs=\"String\"><value>" + value + "</value></setting>";
        }

        /// <summary>
        /// Shows the tab, as the user does, and returns the control on it.
        /// </summary>
        private static T Tab<T>(FormMain form, string tab, string control)
        {
            // Selecting the tab must happen on the UI thread; the control field itself is then
            // read directly.
            StandIns.On(form, () => StandIns.Field<TabControl>(form, "tabControlMain").SelectedTab = StandIns.Field<TabPage>(form, tab));
            return StandIns.Field<T>(form, control);
        }

        private static void FinishAlignment(CartridgeControl cartridge)
        {
            // Next is hidden while the alignment works, so the test waits for it before moving
            // through Steps 5 and 6.
            StandIns.WaitFor(() => StandIns.On(cartridge, () => StandIns.Field<ButtonX>(cartridge, "buttonXNext").Visible));
            foreach (string step in new[] { "Step 5", "Step 6" })
            {
                Click(cartridge, "buttonXNext");
                Assert.Contains(step, StandIns.Text(cartridge, "labelXCartridgeInstructions"));
            }
            // The last Next ends the alignment.
            Click(cartridge, "buttonXNext");
        }

        private static void Click(Control owner, string button, string textBox = null, string text = null)
        {
            // Text and click run in one Invoke, so the box holds the new text before the button
            // handler reads it.
            StandIns.On(owner, () =>
            {
                if (textBox != null)
                    StandIns.Field<TextBoxX>(owner, textBox).Text = text;
                StandIns.Field<ButtonX>(owner, button).PerformClick();
            });
        }

        private static void Command(string address, string command)
        {
            // The command words, such as cover open or paper out, go as the TorlafenStatus element
            // of a PUT to ProductConfigDyn.
            using (WebClient client = new WebClient())
                client.UploadString("http://" + address + "/DevMgmt/ProductConfigDyn.xml", "PUT", "<ProductConfigDyn><TorlafenStatus>" + command + "</TorlafenStatus></ProductConfigDyn>");
        }

        /// <summary>
        /// The printer's page count, bytes 54 to 57 of its Torlafen record.
        /// </summary>
        private static int Pages(string address)
        {
            string record = StandIns.Value(address, "/DevMgmt/ProductConfigDyn.xml", "TorlafenStatus");
            // Each byte is two hex characters, so byte 54 starts at character 108; the four bytes
            // are read in the machine's byte order, little-endian on x86, so 02 00 00 00 gives 2.
            return BitConverter.ToInt32(new[] { 108, 110, 112, 114 }.Select(i => Convert.ToByte(record.Substring(i, 2), 16)).ToArray(), 0);
        }
    }
}
