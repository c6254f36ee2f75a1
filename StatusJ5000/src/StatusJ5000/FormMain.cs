/*
 * Sets up the data folder, tracing, strings, language and crash handler before building the
 * controls, then takes the printer from the first command-line argument or else the first printer
 * of the configured driver. LX2000 is one shared instance whose state belongs to the printer
 * passed to GetState last, so the hand-over and the update check call GetState before anything
 * relies on it. A one-second timer polls the print queue and the printer, and resetting _ticks to
 * 0 forces a read on the next tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using StatusJ5000.Controls;
using StatusJ5000.Properties;
using StatusJ5000.Tracing;
using VelveRa;

namespace StatusJ5000
{
    /// <summary>
    /// The status window: a tab with the printer's status, one for cartridge work and one with the
    /// ink cost of the last job. It sets up tracing, strings, language and crash reports, picks the
    /// printer, watches its queue for new jobs and checks for updates when one is due.
    /// </summary>
    public class FormMain : Form
    {
        private readonly TracerST _trace;
        private readonly Settings _appSettings;
        private readonly LX2000 _lx2000;
        private readonly string _programDataPath;
        private string _printerName = "";
        private string _currentJob = "";
        private int _ticks;
        private bool _tabsLocked;

        private TabControl tabControlMain;
        private TabPage tabPageStatus;
        private TabPage tabPageCartridge;
        private TabPage tabPageCost;
        private CartridgeControl cartridgeControl;
        private CostControl costControl;
        private LabelX labelXPrinter;
        private LabelX labelXStatus;
        private LabelX labelXInk;
        private ButtonX buttonXDetails;
        private ButtonX buttonXTesting;
        private ButtonX buttonXSupportReport;
        private ComboBox comboBoxLanguage;
        private Timer timerStatus;

        public FormMain()
        {
            _appSettings = Settings.Default;
            _programDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _appSettings.AppDataFolder);
            // The crash handler below is given a path inside this folder, so the folder is created
            // first.
            Directory.CreateDirectory(Path.Combine(_programDataPath, "Crashes"));
            _trace = TracerST.Instance;
            _trace.SetupTraceSource("StatusJ5000", _programDataPath, _appSettings.LogFile);
            _trace.LogMsg("Starting StatusJ5000 " + Application.ProductVersion);

            StringHandlerST.Instance.ResManager = new ResourceManager("StatusJ5000.StatusJ5000", typeof(FormMain).Assembly);
            // A stored value that is not a Languages member falls back to the current culture's
            // language.
            if (Enum.IsDefined(typeof(Languages), _appSettings.Language))
                LanguagesST.Instance.SetLanguage((Languages)_appSettings.Language);
            else
                LanguagesST.Instance.SetCurrentCultureLanguage();

            ThreadExceptionHandler crashHandler = new ThreadExceptionHandler(Path.Combine(_programDataPath, "Crashes", "StatusJ5000Crash"));
            Application.ThreadException += crashHandler.Application_ThreadException;

            _lx2000 = LX2000.Instance;
            InitializeComponent();

            // Element 0 is the program itself, so args[1] is the first real argument; with no
            // argument and no printer found, the name stays empty.
            string[] args = Environment.GetCommandLineArgs();
            List<string> printers = new List<string>();
            if (args.Length > 1)
                _printerName = args[1];
            else if (PrintHelper.GetPrinterList(_appSettings.DriverName, ref printers))
                _printerName = printers[0];
            labelXPrinter.Text = _printerName;
        }

        /// <summary>
        /// Runs a cartridge procedure handed over by a second start: Align or ChangeCartridge.
        /// </summary>
        public void CommandLineProcess(string process)
        {
            tabControlMain.SelectedTab = tabPageCartridge;
            // Runs after CommandLinePrinterName, so on the printer handed over with it
            BeginInvoke((Action)(() =>
            {
                if (process.Equals("Align", StringComparison.OrdinalIgnoreCase))
                    cartridgeControl.AlignPrinter();
                else if (process.Equals("ChangeCartridge", StringComparison.OrdinalIgnoreCase))
                    cartridgeControl.ChangeCartridge();
            }));
        }

        public void CommandLinePrinterName(string printerName)
        {
            _printerName = printerName;
            labelXPrinter.Text = printerName;
            // The printer that the cartridge procedures work on is the one LX2000 read last
            _lx2000.GetState(printerName);
            // The next tick then sees _ticks % 5 == 0 and reads the new printer's status within a
            // second.
            _ticks = 0;
        }

        private async void FormMain_Shown(object sender, EventArgs e)
        {
            if (_appSettings.FirstLaunch)
            {
                tabControlMain.SelectedTab = tabPageCartridge;
                cartridgeControl.FirstLaunchSetup();
            }

            // The check runs only once UpdateCheckSpan has passed, e.g. a check three days ago
            // with a seven-day span is skipped.
            if (DateTime.Now - _appSettings.LastUpdateCheck > _appSettings.UpdateCheckSpan)
            {
                bool fUpdateAvailable = false;
                bool fUpdateRejected = false;
                // The check passes the versions of the printer that LX2000 read last
                await Task.Run(() => _lx2000.GetState(_printerName));
                // The date is saved only when the check itself succeeds, so a failed check is
                // tried again at the next start.
                if (await Task.Run(() => Updates.CheckUpdates(false, out fUpdateAvailable, out fUpdateRejected, this, false)))
                {
                    _appSettings.LastUpdateCheck = DateTime.Now;
                    _appSettings.Save();
                }
                // The updater is running now and starts this program again when it is done
                if (fUpdateAvailable && !fUpdateRejected)
                    Close();
            }
        }

        /// <summary>
        /// Every second: a job new in the printer's queue is the last job from now on, and the page
        /// count at its start is kept for CostControl. Every fifth second the status is read.
        /// </summary>
        private async void timerStatus_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while a tick awaits the printer, so ticks never overlap; it
            // restarts at the end.
            timerStatus.Stop();
            string job = PrintHelper.GetNameOfCurrentJob(_printerName);
            // An empty name means no job, and a repeated name is the same job; e.g. "" then
            // "a.pdf" is new, "a.pdf" again is not. Because an empty queue resets _currentJob, the
            // same name printed later counts as new again.
            bool newJob = job.Length > 0 && job != _currentJob;
            _currentJob = job;

            // Post-increment reads on ticks 0, 5, 10 and so on; when newJob is true the
            // short-circuit skips the increment for that tick.
            if (newJob || _ticks++ % 5 == 0)
            {
                PrinterState state = await Task.Run(() => _lx2000.GetState(_printerName));
                // The form can close during the await; its controls are then gone, so the tick
                // ends without touching them or restarting the timer.
                if (IsDisposed)
                    return;
                if (newJob)
                {
                    _trace.LogMsg("New print job: " + job);
                    _appSettings.LastPrintJobName = job;
                    // Read after GetState, this is the printer's page count when the job was first
                    // seen.
                    _appSettings.LastTotalPageCount = _lx2000.TotalPageCount;
                    _appSettings.Save();
                }

                if (state == PrinterState.Connected)
                {
                    Cartridge ink = _lx2000.CartridgeStatus;
                    // LabelX renders the <b> and <br/> markup.
                    labelXStatus.Text = "<b>" + _lx2000.PrinterStatusFormatted + "</b>";
                    labelXInk.Text = string.Format("Cyan {0}%<br/>Magenta {1}%<br/>Yellow {2}%<br/>Black {3}%", ink.InkLevelCyan, ink.InkLevelMagenta, ink.InkLevelYellow, ink.InkLevelBlack);
                }
                else
                {
                    labelXStatus.Text = "<b>Offline</b>";
                    labelXInk.Text = "";
                }
            }
            timerStatus.Start();
        }

        private void tabControlMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // During the first-launch set-up only the cartridge tab can be shown
            e.Cancel = _tabsLocked && e.TabPage != tabPageCartridge;
        }

        private void buttonXDetails_Click(object sender, EventArgs e)
        {
            using (FormPrinterDetails details = new FormPrinterDetails(true))
            {
                details.ShowDialog(this);
            }
        }

        private void buttonXTesting_Click(object sender, EventArgs e)
        {
            // Modeless, and CloseApp lets the test window close the main window.
            FormTesting testing = new FormTesting(_printerName);
            testing.CloseApp = Close;
            testing.Show(this);
        }

        private void buttonXSupportReport_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = @"zip files|*.zip";
            saveFileDialog.FileName = "J5000SupportReport.zip";
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string result;
                // The chosen path minus its .zip extension, e.g. C:\Reports\J5000SupportReport.zip
                // gives C:\Reports\J5000SupportReport.
                string pathIn = Path.Combine(Path.GetDirectoryName(saveFileDialog.FileName), Path.GetFileNameWithoutExtension(saveFileDialog.FileName));
                TorlafenSupportReportST.Instance.GenerateReport(pathIn, "Support report", out result, true);
                new FormMessageBox(result, "Support Report", "OK", DialogResult.OK).ShowDialog(this);
            }
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are added in enum order and selected as Language - 1, so index 0 maps to value
            // 1; this holds while the values run 1, 2, 3 in order. Both child controls then reload
            // their strings.
            LanguagesST.Instance.SetLanguage((Languages)(comboBoxLanguage.SelectedIndex + 1));
            cartridgeControl.UpdateStrings();
            costControl.UpdateStrings();
        }

        /// <summary>
        /// The handler is attached after SelectedIndex is set, so building the form does not call
        /// SetLanguage again. Every Languages member needs a DescriptionAttribute or the [0] lookup
        /// throws. The cartridge control locks the tabs through FirstLaunchTabs and resets _ticks
        /// after an alignment or cartridge change, forcing a fresh status read.
        /// </summary>
        private void InitializeComponent()
        {
            tabControlMain = new TabControl();
            tabPageStatus = new TabPage("Status");
            tabPageCartridge = new TabPage("Cartridges");
            tabPageCost = new TabPage("Cost");
            cartridgeControl = new CartridgeControl();
            costControl = new CostControl();
            labelXPrinter = new LabelX();
            labelXStatus = new LabelX();
            labelXInk = new LabelX();
            buttonXDetails = new ButtonX();
            buttonXTesting = new ButtonX();
            buttonXSupportReport = new ButtonX();
            comboBoxLanguage = new ComboBox();
            timerStatus = new Timer();

            labelXPrinter.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            labelXPrinter.Location = new Point(16, 12);
            labelXPrinter.Size = new Size(420, 28);
            labelXStatus.Location = new Point(16, 44);
            labelXStatus.Size = new Size(420, 40);
            labelXStatus.WordWrap = true;
            labelXInk.Location = new Point(16, 90);
            labelXInk.Size = new Size(420, 90);
            SetButton(buttonXDetails, "Printer Details", 20, buttonXDetails_Click);
            SetButton(buttonXTesting, "Testing", 62, buttonXTesting_Click);
            SetButton(buttonXSupportReport, "Support Report", 104, buttonXSupportReport_Click);
            comboBoxLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLanguage.Location = new Point(480, 150);
            comboBoxLanguage.Size = new Size(160, 24);
            foreach (Languages lang in Enum.GetValues(typeof(Languages)))
                comboBoxLanguage.Items.Add(((DescriptionAttribute)typeof(Languages).GetField(lang.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description);
            comboBoxLanguage.SelectedIndex = _appSettings.Language - 1;
            comboBoxLanguage.SelectedIndexChanged += comboBoxLanguage_SelectedIndexChanged;
            tabPageStatus.BackColor = Color.White;
            tabPageStatus.Controls.AddRange(new Control[] { labelXPrinter, labelXStatus, labelXInk, buttonXDetails, buttonXTesting, buttonXSupportReport, comboBoxLanguage });

            cartridgeControl.FirstLaunchTabs = enable => _tabsLocked = !enable;
            cartridgeControl.AlignmentComplete = () => _ticks = 0;
            cartridgeControl.CartridgeChanged = () => _ticks = 0;
            tabPageCartridge.Controls.Add(cartridgeControl);
            tabPageCost.Controls.Add(costControl);

            tabControlMain.Dock = DockStyle.Fill;
            tabControlMain.TabPages.AddRange(new[] { tabPageStatus, tabPageCartridge, tabPageCost });
            tabControlMain.Selecting += tabControlMain_Selecting;

            timerStatus.Interval = 1000;
            timerStatus.Tick += timerStatus_Tick;
            timerStatus.Start();

            ClientSize = new Size(669, 274);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Controls.Add(tabControlMain);
            Text = "StatusJ5000";
            Shown += FormMain_Shown;
            FormClosed += (sender, e) => timerStatus.Stop();
            VisibleChanged += (sender, e) => cartridgeControl.VisibilityChanged();
        }

        /// <summary>
        /// Buttons form a right-hand column at x 480; the tops 20, 62 and 104 leave 10 px between
        /// the 32 px buttons.
        /// </summary>
        private void SetButton(ButtonX button, string text, int top, EventHandler click)
        {
            button.ColorTable = eButtonColor.BlueWithBackground;
            button.Location = new Point(480, top);
            button.Size = new Size(160, 32);
            button.Text = text;
            button.Click += click;
        }
    }
}
