/*
 * Checks installed software, printer firmware (main, FW and PGA) and printer driver versions
 * against values read from an XML update file on the web, and installs newer ones. The caller
 * fills the public properties, then Form1_Load reads the web file. CheckForUpdate builds a markup
 * message and a per-printer download list. In quick-check mode the form sets an exit code and
 * closes; otherwise it shows the result. The Update button starts two background workers: one
 * installs firmware, then the printer driver, then the software installer, and the other animates
 * the progress bar while the software download runs. RunWorkerCompleted reports the outcome, may
 * offer a reboot, launches RunAfter and closes.
 */
namespace SWFWUpdater
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Management;
    using System.Net;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Microsoft.Win32;
    using VelveRa;
    using StatusJ5000;

    using System.Reflection;
    using System.Globalization;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared tracer instance; the constructor points it at the log file under programDataPath,
        /// and every step of the update logs through it.
        /// </summary>
        private readonly TracerST _trace;
        /// <summary>
        /// Shared string lookup that every user-visible text goes through; the constructor gives it
        /// m_ResourceManager so keys such as "Title" or "ErrNoInternet" resolve to localized text.
        /// </summary>
        private StringHandlerST myStringHandler;
        /// <summary>
        /// Folder under the common application data directory, named by the AppDataFolder setting;
        /// the constructor creates it so the log file has somewhere to live.
        /// </summary>
        private string programDataPath;        

        /// <summary>
        /// Parsed update description from the web; created in Form1_Load and read by the check and
        /// install methods for versions, package file names, INF IDs and change notes.
        /// </summary>
        private XMLWebUpdate _webUpdate;
        /// <summary>
        /// Path of the extracted .msi package; UpdateSoftware sets it, and a non-empty value tells
        /// DoWork to run the installer and tells RunWorkerCompleted to read the installer result.
        /// </summary>
        private string _softwareUpdatePath;

        /// <summary>
        /// Shared printer link used to query status and send firmware files.
        /// </summary>
        private LX2000 _lx2000;                                

        // Registry Key Value Append to Run Once Key
        const string runOnceKeyPath = @"Software\Microsoft\Windows\CurrentVersion\RunOnce";        

        /// <summary>
        /// Location of the XML update file; its last path segment is replaced by each package file
        /// name to build download locations.
        /// </summary>
        public string UpdateLink { get; set; }

        /// <summary>
        /// Installed software version in System.Version form; empty means no software check and no
        /// software install.
        /// </summary>
        public string SwCurrentVersion { get; set; }
        public string PrinterDriverCurrentVersion { get; set; }
        public string ScannerDriverCurrentVersion { get; set; }

        /// <summary>
        /// MainFwVersionList, FwVersionList, PgaVersionList, PrinterList, EthernetConnected and
        /// FwUpdateFileList are parallel lists indexed by printer, so entry i of each describes the
        /// same printer.
        /// </summary>
        public List<string> MainFwVersionList { get; set; }                
        public List<string> FwVersionList { get; set; }
        public List<int> PgaVersionList { get; set; }
        public List<string> PrinterList { get; set; }
        /// <summary>
        /// Filled by CheckForUpdate_FW with one entry per printer: the firmware package name when
        /// that printer needs an update, or an empty string when it does not.
        /// </summary>
        public List<string> FwUpdateFileList { get; set; }

        /// <summary>
        /// When true, Form1_Load only checks, sets Environment.ExitCode and closes without showing
        /// choices.
        /// </summary>
        public bool QuickCheck { get; set; }

        public string CmdLine { get; set; }
        /// <summary>
        /// Command started after a finished update, or registered in the RunOnce key if the user
        /// chooses to reboot.
        /// </summary>
        public string RunAfter { get; set; }
        /// <summary>
        /// Stored as a short of the Languages enum; SetCulture maps it to a UI culture.
        /// </summary>
        public short LanguageIn { get; set; }

        /// <summary>
        /// Per-printer transport flag: true sends the main firmware file over TCP, false over USB.
        /// </summary>
        public List<bool> EthernetConnected { get; set; }

        /// <summary>
        /// True while MyWaitForExit polls the installer; Form1_FormClosing refuses to close while
        /// it is set.
        /// </summary>
        private bool _fUpdating = false;
        /// <summary>
        /// True only during the software download; backgroundWorkerProgressBar waits for it to
        /// become true and animates the bar until it goes false.
        /// </summary>
        private bool _fDownloading = false;
        /// <summary>
        /// Set as soon as a driver install is attempted, even if it then fails; RunWorkerCompleted
        /// uses it to offer a reboot.
        /// </summary>
        private bool _fDriverUpdated = false;

        #region Culture_Objects
        /// <summary>
        /// Base name of the embedded resource set that holds the localized strings.
        /// </summary>
        private ResourceManager m_ResourceManager = new ResourceManager("SWFWUpdater.SWFWUpdater", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// One CultureInfo per supported language, created up front; SetCulture assigns one of them
        /// to the thread's UI culture.
        /// </summary>
        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");
        private CultureInfo m_SpanishCulture = new CultureInfo("es-ES");
        private CultureInfo m_GermanCulture = new CultureInfo("de-DE");
        private CultureInfo m_FrenchCulture = new CultureInfo("fr-FR");
        private CultureInfo m_ItalianCulture = new CultureInfo("it-IT");
        private CultureInfo m_JapaneseCulture = new CultureInfo("ja-JP");
        private CultureInfo m_KoreanCulture = new CultureInfo("ko-KR");
        private CultureInfo m_ChineseCulture = new CultureInfo("zh-CHS");
        private CultureInfo m_ChineseTradCulture = new CultureInfo("zh-tw");
        private CultureInfo m_DutchCulture = new CultureInfo("nl-NL");
        private CultureInfo m_SwedishCulture = new CultureInfo("sv-SE");
        private CultureInfo m_FinnishCulture = new CultureInfo("fi-FI");
        private CultureInfo m_DanishCulture = new CultureInfo("da-DK");
        private CultureInfo m_RussianCulture = new CultureInfo("ru-RU");
        private CultureInfo m_NorwegianCulture = new CultureInfo("no");
        private CultureInfo m_CzechCulture = new CultureInfo("cs-CZ");
        private CultureInfo m_GreekCulture = new CultureInfo("el-GR");
        private CultureInfo m_PortugueseCulture = new CultureInfo("pt-BR");
        #endregion

        /// <summary>
        /// Sets defaults for the lists and options; Form1_Load reads the public properties, so they
        /// must be set after construction and before the form is shown.
        /// </summary>
        public Form1()
        {
            // The designer controls must exist before any code touches them.
            InitializeComponent();
            // Shared printer link, kept for the firmware steps and the status checks before
            // updating.
            _lx2000 = LX2000.Instance;
            
            // Empty lists rather than null let Form1_Load count entries without null checks when
            // the caller passes no printers.
            MainFwVersionList = new List<string>();
            FwVersionList = new List<string>();
            PgaVersionList = new List<int>();
            PrinterList = new List<string>();
            FwUpdateFileList = new List<string>();
            EthernetConnected = new List<bool>();
            // Empty means no software package yet; UpdateSoftware sets it only when it finds an
            // .msi.
            _softwareUpdatePath = "";

            QuickCheck = false;
            // English is the default when the caller supplies no language.
            LanguageIn = (short)Languages.English;
            RunAfter = "";
            // The ProgramData folder must exist before the tracer opens its log file there.
            this.programDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        SWFWUpdater.Properties.Settings.Default.AppDataFolder);

            if (!Directory.Exists(this.programDataPath))
                Directory.CreateDirectory(this.programDataPath);

            // Tracing is set up only after the folder exists, so the first log lines have a
            // target.
            _trace = TracerST.Instance;
            _trace.SetupTraceSource("SWFWUpdater", this.programDataPath, SWFWUpdater.Properties.Settings.Default.LogFile);
            myStringHandler = StringHandlerST.Instance;
            // Hands the shared string lookup this assembly's resources.
            myStringHandler.ResManager = m_ResourceManager;
        }

        /// <summary>
        /// Creates a folder if missing; errors are logged and swallowed, so a failure only shows up
        /// when a later step tries to use the folder.
        /// </summary>
        private void MyCreateDirectory(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    this._trace.LogMsg("Create directory: " + directory);
                    Directory.CreateDirectory(directory);
                }
                else
                {
                    this._trace.LogMsg("Directory already exists: " + directory);
                }
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception creating directory: " + exGen.Message);
            }
        }

        /// <summary>
        /// Runs once at startup: logs the incoming parameters, reads the web update file, checks
        /// every component, then either sets an exit code and closes (quick check) or fills the UI.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Marks that the form is closing on its own, so it is not made TopMost at the end.
            bool fErrorClose = false;
            this._trace.LogMsg("#########################################################################################");
            this._trace.LogMsg("##  Starting J5000 Updater - " + Application.ProductVersion);
            this._trace.LogMsg("##  Update Location: " + UpdateLink);

            if (String.IsNullOrEmpty(SwCurrentVersion))
                this._trace.LogMsg("##  SW Not defined");
            else
                this._trace.LogMsg("##  SW Current Version: " + SwCurrentVersion);

            if (String.IsNullOrEmpty(PrinterDriverCurrentVersion))
                this._trace.LogMsg("##  Printer Driver Version Not defined");
            else
                this._trace.LogMsg("##  Printer Driver Current Version: " + PrinterDriverCurrentVersion);

            // An empty printer list is allowed; firmware checks and installs are then skipped.
            if(PrinterList.Count == 0)
                this._trace.LogMsg("##  Printer not defined");

            if (FwVersionList.Count == 0)
            {
                this._trace.LogMsg("##  FW Not defined");
            }
            else
            {
                // FW versions and printer names are matched by index, so their counts must agree;
                // a mismatch is logged and the form closes.
                if (FwVersionList.Count != PrinterList.Count)
                {
                    _trace.LogError(String.Format("# of printers ({0}) and FWVersions ({1}) mismatch", PrinterList.Count, FwVersionList.Count));
                    fErrorClose = true;
                    Close();
                }
                else
                {
                    foreach (string printer in PrinterList)
                        this._trace.LogMsg("##  Printer: " + printer);

                    foreach (string fw in MainFwVersionList)
                        this._trace.LogMsg("##  MainFWVersion: " + fw);

                    foreach (string fw in FwVersionList)
                        this._trace.LogMsg("##  FW Current Version: " + fw);

                    foreach(int pga in PgaVersionList)
                        this._trace.LogMsg("##  PGA Version: " + pga.ToString());
                }
            }
            
            this._trace.LogMsg("##  Quick Check Mode: " + QuickCheck.ToString());
            this._trace.LogMsg("##  RunAfter: " + RunAfter);
            this._trace.LogMsg("##  Language: " + LanguageIn.ToString());
            this._trace.LogMsg("#########################################################################################");

            // The culture must be set before any localized string is fetched, starting with the
            // window title.
            SetCulture();
            this.Text = myStringHandler.GetString("Title");
            // The web file is read once here; all later checks and installs use this object.
            _webUpdate = new XMLWebUpdate(UpdateLink);
            bool fRefreshed = true;
            // A failed read, such as no connection, shows the no-internet message and skips the
            // version check.
            try
            {
                _webUpdate.Refresh();
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception reading Website " + exGen.Message);
                labelXTitle.Text = "";
                panelExMessage.Text = myStringHandler.GetString("ErrNoInternet");
                fRefreshed = false;
            }

            bool SWUpdateNeeded = false;
            bool FWUpdateNeeded = false;
            bool printerDriverNeeded = false;
            bool scannerDriverNeeded = false;
            string responseMsg = "";
            UpdateCode exitCode = UpdateCode.NoUpdate;
            // CheckForUpdate runs only if the refresh worked; it returns false on any exception,
            // and then checkedUpdate is false too.
            bool checkedUpdate = fRefreshed && CheckForUpdate(out responseMsg, out SWUpdateNeeded, out FWUpdateNeeded, out printerDriverNeeded, out scannerDriverNeeded);

            // Exit code mapping, for example: check failed gives Unknown; new software gives
            // UpdateRestartRequired even if firmware is also new; only firmware or driver gives
            // UpdateNoRestart; nothing new leaves NoUpdate.
            if (QuickCheck)
            {
                // No UI, just check and exit app with ExitCode                
                if (!checkedUpdate)
                    exitCode = UpdateCode.Unknown;
                else if (SWUpdateNeeded)  // SW Update requires restart
                    exitCode = UpdateCode.UpdateRestartRequired;
                else if (FWUpdateNeeded || printerDriverNeeded || scannerDriverNeeded) // FW or driver update does not require restart
                    exitCode = UpdateCode.UpdateNoRestart;
                                
                // The exit code takes effect when the application exits after the Close below.
                Environment.ExitCode = (int)exitCode;
                fErrorClose = true;
                _trace.LogMsg("Closing down.  ExitCode = " + exitCode.ToString());
                Close();
            }
            else
            {
                // Update UI
                UpdateUI(responseMsg, checkedUpdate, SWUpdateNeeded | FWUpdateNeeded | printerDriverNeeded | scannerDriverNeeded);
            }
            
            // The form is brought to front only when it stays open.
            if (!fErrorClose)
                this.TopMost = true;
        }

        /// <summary>
        /// Shows one of three states: check failed (no-internet text), update available (details
        /// and the Update button), or up to date; the button text is localized in every case.
        /// </summary>
        private void UpdateUI(string message, bool fCheckedUpdate, bool fUpdateNeeded)
        {
            if (!fCheckedUpdate)
            {
                labelXTitle.Text = "";
                panelExMessage.Text = myStringHandler.GetString("ErrNoInternet");
            }
            else if (fUpdateNeeded)  // Is an update available?
            {
                labelXTitle.Text = myStringHandler.GetString("UpdateDetails");
                panelExMessage.Text = message;
                buttonXUpdate.Visible = true;
            }
            else
            {
                labelXTitle.Text = myStringHandler.GetString("UpToDate");
                panelExMessage.Text = message;
            }

            buttonXUpdate.Text = myStringHandler.GetString("Update");
        }

        /// <summary>
        /// Runs the software, firmware and printer driver checks in that order, each adding its
        /// markup to the same message; the first failing check stops the chain and returns false,
        /// leaving later flags false. The scanner flag is reset here and not changed by this chain.
        /// </summary>
        private bool CheckForUpdate(out string message,
                                    out bool SWUpdateNeeded, out bool FWUpdateNeeded, out bool printerDriverUpdateNeeded, out bool scannerDriverUpdateNeeded)
        {
            message = "";
            SWUpdateNeeded = false;
            FWUpdateNeeded = false;
            printerDriverUpdateNeeded = false;
            scannerDriverUpdateNeeded = false;

            if (!CheckForUpdate_SW(ref message, ref SWUpdateNeeded))
                return false;
            else if (!CheckForUpdate_FW(ref message, ref FWUpdateNeeded))
                return false;
            else if (!CheckForUpdate_PrinterDriver(ref message, out printerDriverUpdateNeeded))
                return false;
            return true;
        }

        /// <summary>
        /// For each printer, decides if firmware is due and adds one entry to FwUpdateFileList,
        /// keeping that list aligned with PrinterList by index.
        /// </summary>
        private bool CheckForUpdate_FW(ref string message, ref bool fwUpdateNeeded)
        {
            try
            {
                // With no firmware versions nothing is added, and UpdateFirmwareAndPga later finds
                // no file to download.
                if (FwVersionList.Count != 0)
                {
                    int index = 0;

                    foreach (string printerFWversion in FwVersionList)
                    {
                        // The same web update applies to every printer; only the installed
                        // versions differ by index.
                        string updateFWversion = _webUpdate.FirmwareUpdateVersion;
                        string updateFWfile = _webUpdate.FirmwareUpdateFile;
                        // PgaVersionList and MainFwVersionList must hold at least as many entries
                        // as FwVersionList; a missing entry throws, and the catch makes the whole
                        // check fail.
                        int printerPGAversion = PgaVersionList[index];
                        int updatePGAversion = _webUpdate.FirmwareUpdateVersionPGA;

                        string updateMainFWversion = _webUpdate.MainFirmwareUpdateVersion;
                        string printerMainFWversion = MainFwVersionList[index];
                        _trace.LogMsg(String.Format("Current MainFWVersion: {0} Current FWVersion: {1} Current PGAVersion: {2}", printerMainFWversion, printerFWversion, printerPGAversion));
                        _trace.LogMsg(String.Format("Update MainFWVersion: {0} Update FWVersion: {1} Update PGAVersion: {2}", updateMainFWversion, updateFWversion, updatePGAversion));                        

                        // An update is due only if the web gives an FW version and any part is
                        // older. Example: main FW numbers 1404 vs 1502, or FW 2.05 vs 2.10, or PGA
                        // 3 vs 4 — any one of these marks the printer.
                        if (!String.IsNullOrEmpty(updateFWversion) &&
                            (DoesMainFWNeedUpdating(printerMainFWversion, updateMainFWversion) || DoesFWNeedUpdating(printerFWversion, updateFWversion) || printerPGAversion < updatePGAversion))
                        {
                            _trace.LogMsg("## FW needs updating!");
                            // The link href "FWChanges" is matched in
                            // panelExMessage_MarkupLinkClick to show the firmware change notes.
                            message += "<b>" + myStringHandler.GetString("FWUpdateAvail") + " -> " + PrinterList[index] + "</b><br/>";
                            message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + printerMainFWversion + " " + printerFWversion + String.Format(" ({0})", printerPGAversion) + "<br/>";
                            message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("UpdateVersion") + ": " + updateMainFWversion + " " + updateFWversion + String.Format(" ({0})", updatePGAversion) + "<br/>";
                            message += "<span align=\"left\" width=\"10\"></span><a href=\"FWChanges\">" + myStringHandler.GetString("FWChanges") + "</a><br/>";
                            fwUpdateNeeded = true;

                            // The package name is stored at this printer's index so
                            // UpdateFirmwareAndPga knows which printers to flash.
                            if (FwUpdateFileList != null)
                                FwUpdateFileList.Add(updateFWfile);
                            else
                                _trace.LogError("FwUpdateFileList null!");
                        }
                        else
                        {
                            message += "<b>" + myStringHandler.GetString("FWUpToDate") + "</b><br/>";
                            message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + printerMainFWversion + " " + printerFWversion + String.Format(" ({0})", printerPGAversion) + " <br/>";
                            // An empty string keeps the index slot for this printer while marking
                            // it as not needing firmware.
                            if(FwUpdateFileList != null)
                                FwUpdateFileList.Add("");
                            else
                                _trace.LogError("FwUpdateFileList null!");
                        }

                        index++;
                    }
                }
            }
            catch (Exception exGen)
            {
                _trace.LogError("Exception getting firmware version " + exGen.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the installed software version with the web one using System.Version, so
        /// components compare numerically: 1.2.10 is newer than 1.2.9.
        /// </summary>
        private bool CheckForUpdate_SW(ref string Message, ref bool SWUpdateNeeded)
        {
            try
            {
                if (String.IsNullOrEmpty(SwCurrentVersion))  // SW not defined (e.g. firmware only): nothing to check
                    return true;
                Version localVersion = new Version(SwCurrentVersion);
                // An empty or badly formed web version throws here; the catch turns that into a
                // failed check.
                Version updateVersion = new Version(_webUpdate.SoftwareUpdateVersion);
                _trace.LogMsg("Current SW Version: " + localVersion.ToString());
                _trace.LogMsg("Update SW Version: " + updateVersion.ToString());

                // Only a strictly newer web version counts; an equal version reports up to date.
                if (updateVersion.CompareTo(localVersion) > 0)
                {
                    Message += "<b>" + myStringHandler.GetString("SWUpdateAvail") + "</b><br/>";
                    Message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion.ToString() + " <br/>";
                    Message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("UpdateVersion") + ": " + updateVersion.ToString() + " <br/>";
                    Message += "<span align=\"left\" width=\"10\"></span><a href=\"SWChanges\">" + myStringHandler.GetString("SWChanges") + "</a><br/>";
                    SWUpdateNeeded = true;
                }
                else
                {
                    Message += "<b>" + myStringHandler.GetString("SWUpToDate") + "</b><br/>";
                    Message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion.ToString() + " <br/>";
                }
            }
            catch (Exception exGen)
            {
                _trace.LogError("Exception getting software version " + exGen.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the software check for the printer driver; an empty installed version
        /// skips the check and still counts as success.
        /// </summary>
        private bool CheckForUpdate_PrinterDriver(ref string message, out bool printerDriverUpdateNeeded)
        {
            printerDriverUpdateNeeded = false;
            try
            {
                // The out flag is already false, so skipping leaves it false.
                if (!String.IsNullOrEmpty(PrinterDriverCurrentVersion))
                {
                    Version localVersion = new Version(PrinterDriverCurrentVersion);
                    Version updateVersion = new Version(_webUpdate.PrinterDriverUpdateVersion);
                    _trace.LogMsg("Current Printer Driver Version: " + localVersion);
                    _trace.LogMsg("Update Printer Driver Version: " + updateVersion);

                    if (updateVersion.CompareTo(localVersion) > 0)
                    {
                        message += "<b>" + myStringHandler.GetString("PrinterDriverUpdateAvail") + "</b><br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion + " <br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("UpdateVersion") + ": " + updateVersion + " <br/>";
                        message += "<span align=\"left\" width=\"10\"></span><a href=\"PrinterDriverChanges\">" + myStringHandler.GetString("PrinterDriverChanges") + "</a><br/>";
                        printerDriverUpdateNeeded = true;
                    }
                    else
                    {
                        message += "<b>" + myStringHandler.GetString("PrinterDriverUpToDate") + "</b><br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion + " <br/>";
                    }
                }
            }
            catch (Exception exGen)
            {
                _trace.LogError("Exception getting printer driver version " + exGen.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the printer driver check, using the scanner driver versions and the
        /// "ScannerDriverChanges" link.
        /// </summary>
        private bool CheckForUpdate_ScannerDriver(ref string message, out bool scannerDriverUpdateNeeded)
        {
            scannerDriverUpdateNeeded = false;
            try
            {
                if (!String.IsNullOrEmpty(ScannerDriverCurrentVersion))
                {
                    Version localVersion = new Version(ScannerDriverCurrentVersion);
                    Version updateVersion = new Version(_webUpdate.ScannerDriverUpdateVersion);
                    _trace.LogMsg("Current Scanner Driver Version: " + localVersion);
                    _trace.LogMsg("Update Scanner Driver Version: " + updateVersion);

                    if (updateVersion.CompareTo(localVersion) > 0)
                    {
                        message += "<b>" + myStringHandler.GetString("ScannerDriverUpdateAvail") + "</b><br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion + " <br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("UpdateVersion") + ": " + updateVersion + " <br/>";
                        message += "<span align=\"left\" width=\"10\"></span><a href=\"ScannerDriverChanges\">" + myStringHandler.GetString("ScannerDriverChanges") + "</a><br/>";
                        scannerDriverUpdateNeeded = true;
                    }
                    else
                    {
                        message += "<b>" + myStringHandler.GetString("ScannerDriverUpToDate") + "</b><br/>";
                        message += "<span align=\"left\" width=\"10\"></span>" + myStringHandler.GetString("CurrentVersion") + ": " + localVersion + " <br/>";
                    }
                }
            }
            catch (Exception exGen)
            {
                _trace.LogError("Exception getting scanner driver version " + exGen.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns "major.minor" into major + minor/100 for ordering, so 2.5 becomes 2.05 and 2.10
        /// becomes 2.10; any part after the second dot is ignored.
        /// </summary>
        private double VersionAsDouble(string fwVerString)
        {
            int major;
            int minor;

            try
            {
                // A null, empty or non-numeric major part throws, is logged, and makes the result
                // 0.
                major = Convert.ToInt32(fwVerString.Split('.')[0]);
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception getting Major version from " + fwVerString + "  " + exGen.Message);
                return 0;
            }

            try
            {
                // A string with no dot has no index 1, so "2" gives 0 rather than 2.0.
                minor = Convert.ToInt32(fwVerString.Split('.')[1]);

            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception getting Minor version from " + fwVerString + "  " + exGen.Message);
                return 0;
            }

            // Example: "3.07" gives 3 + 7/100.0 = 3.07.
            return major + minor / 100.0;

        }

        /// <summary>
        /// True only when the web FW version is strictly greater; an unparsable value counts as 0,
        /// so an unparsable installed version makes any valid update look newer.
        /// </summary>
        private bool DoesFWNeedUpdating(string currentVersion, string updateVersion)
        {
            double current = VersionAsDouble(currentVersion);
            double update = VersionAsDouble(updateVersion);

            if (update > current)
            {
                _trace.LogMsg(String.Format("FW Update needed.  Current={0}  Update={1}", current, update));
                return true;
            }
            else
            {
                _trace.LogMsg(String.Format("FW Update NOT needed.  Current={0}  Update={1}", current, update));
                return false;
            }
        }

        /// <summary>
        /// Compares the four characters at positions 6 to 9 of each main FW string as integers; a
        /// string too short or not numeric there throws, is logged, and counts as no update.
        /// </summary>
        private bool DoesMainFWNeedUpdating(string currentVersion, string updateVersion)
        {
            try
            {
                // ex MainFWVersion: JPFZFN1404AR
                currentVersion = currentVersion.Substring(6, 4);  // Get just the numeric value of the main FW ex. 1404
                updateVersion = updateVersion.Substring(6, 4);

                int current = Int32.Parse(currentVersion);
                int update = Int32.Parse(updateVersion);
                // Example: installed 1404 and update 1502 gives true; equal numbers give false.
                return (update > current);
            }
            catch (Exception ex)
            {
                _trace.LogError("Exception checking main version: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Runs on the worker thread: firmware first, then printer driver, then software. Any
        /// exception thrown by a step skips the rest and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorkerRunUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            _trace.LogMsg("Starting Update");
            backgroundWorkerRunUpdate.ReportProgress(10, myStringHandler.GetString("StartingUpdate"));
            // Reset so a reboot prompt only follows a driver install from this run.
            _fDriverUpdated = false;
            // First Update printer (if applicable)

            if (FwVersionList.Count != 0 && MainFwVersionList.Count != 0&& PrinterList.Count != 0)
            {
                // Firmware needs all three lists filled; otherwise this step is skipped.
                UpdateFirmwareAndPga();
            }

            // Next Update Printer Driver (if applicable)
            UpdatePrinterDriver();

            // Next Update SW (if applicable)
            UpdateSoftware();
            // Run the SW installer here and not in RunWorkerCompleted, so its wait does not block the UI thread
            if (!String.IsNullOrEmpty(_softwareUpdatePath))
                e.Result = SendSWUpdate(_softwareUpdatePath);
            _trace.LogMsg("Background worker completed");
        }

        
        /// <summary>
        /// Downloads the driver zip to the temp folder, extracts it to a folder named after the
        /// zip, and installs each INF through UpdateDriver. A missing or unparsable version logs
        /// and returns quietly; download, unzip or install errors throw localized messages.
        /// </summary>
        private void UpdatePrinterDriver()
        {
            string destFilename;
            Version localVersion;
            Version updateVersion;

            try
            {
                // An empty installed driver version throws here, so no installed driver means no
                // driver update.
                localVersion = new Version(PrinterDriverCurrentVersion);
                updateVersion = new Version(_webUpdate.PrinterDriverUpdateVersion);
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception updating printer driver: " + exGen.Message);
                return;
            }

            this._trace.LogMsg("Checking Printer Driver Version");
            this._trace.LogMsg("  Installed Printer Driver Version: " + localVersion);
            this._trace.LogMsg("  Update to Printer Driver: " + updateVersion);

            // Only a strictly newer web version is installed.
            if (updateVersion.CompareTo(localVersion) > 0)
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = WebRequest.GetSystemWebProxy();
                    backgroundWorkerRunUpdate.ReportProgress(20, myStringHandler.GetString("DriverDownloadingUpdate"));
                    // The last segment of UpdateLink is swapped for the package file name, so the
                    // zip is fetched from the same folder as the XML file.
                    string downloadFile = UpdateLink.Replace(System.IO.Path.GetFileName(UpdateLink), _webUpdate.PrinterDriverUpdateFile);
                    // GetTempPath ends with a separator, so plain concatenation gives a full path.
                    destFilename = System.IO.Path.GetTempPath() + _webUpdate.PrinterDriverUpdateFile;

                    try
                    {
                        this._trace.LogMsg("Downloading Printer Driver Update from: " + downloadFile + " to: " + destFilename);
                        client.DownloadFile(downloadFile, destFilename);
                    }
                    catch (Exception exGen)
                    {
                        this._trace.LogError("Unable to download " + downloadFile + " " + exGen.Message);
                        throw new System.Exception(myStringHandler.GetString("ErrUnableToDownload").Replace("%FILE%", downloadFile));
                    }
                }

                // For a zip named Drv.zip in the temp folder this gives the temp folder plus
                // "\Drv".
                string unzipDir = System.IO.Path.GetDirectoryName(destFilename) + "\\" + System.IO.Path.GetFileNameWithoutExtension(destFilename);

                if (System.IO.File.Exists(destFilename))
                {
                    backgroundWorkerRunUpdate.ReportProgress(60, myStringHandler.GetString("DriverExtractingUpdate"));
                    // Removing any old extraction first keeps stale files from a previous run out
                    // of the INF scan.
                    this.MyDeleteDirectory(unzipDir, true); // delete folder in case it exists
                    this.MyCreateDirectory(unzipDir);   // create the extraction folder

                    try
                    {
                        this._trace.LogMsg("Unzipping Printer Driver Update to " + unzipDir);
                        FileStream fileStreamIn;
                        using (fileStreamIn = File.OpenRead(destFilename))
                        using (var zipInStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fileStreamIn))
                        {
                            var zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                            zip.ExtractZip(destFilename, unzipDir, string.Empty);
                        }
                    }
                    catch (Exception exGen)
                    {
                        this._trace.LogError("Exception unzipping printer driver: " + exGen.Message);
                        throw new Exception(myStringHandler.GetString("ErrUpdatingPrinterDriver"));
                    }
                }

                // If extraction did not produce the folder, nothing is installed and the step ends
                // without error.
                if (System.IO.Directory.Exists(unzipDir))
                {
                    string[] files = System.IO.Directory.GetFiles(unzipDir);

                    foreach (string file in files)
                    {
                        string infExtension = System.IO.Path.GetExtension(file);

                        // The extension test is case-insensitive, so ".INF" matches too.
                        if (infExtension != null && infExtension.ToLower().Contains(@"inf"))
                        {
                            backgroundWorkerRunUpdate.ReportProgress(70, myStringHandler.GetString("DriverRunningUpdate"));
                            // Any INF that fails after all retries stops the whole update with an
                            // error.
                            if (!UpdateDriver(_webUpdate.PrinterDriverInfID, file))
                            {
                                throw new Exception(myStringHandler.GetString("ErrUpdatingPrinterDriver"));
                            }
                            backgroundWorkerRunUpdate.ReportProgress(90, myStringHandler.GetString("UpdateComplete"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calls the plugin's driver install up to three times with no pause; a return of 1 is
        /// success, anything else is logged and retried. Example: fail, fail, fail takes numTries 3
        /// to 2 to 1 to 0 and ends with false.
        /// </summary>
        private bool UpdateDriver(string sHwID, string sInfFile)
        {
            bool bRes = false;
            _trace.LogMsg(String.Format("UpdateDriver: {0}  {1}", sHwID, sInfFile));
            int numTries = 3;

            // Set before any attempt, so even a failed install leads to the reboot prompt.
            _fDriverUpdated = true;  // flag to ask about reboot when completed
            for (; ; )
            {
                int ret = TorlafenPlugin.UpdateDriver(sHwID, sInfFile);
                if (ret == 1)   // success!
                {
                    bRes = true;
                    _trace.LogMsg("UpdateDriver success.");
                    break;
                }
                if (--numTries <= 0)
                {
                    _trace.LogError("UpdateDriver FAILED.");
                    break;
                }
                _trace.LogError("Update driver error: " + ret);
            }
            return bRes;
        }

        /// <summary>
        /// Same download, extract and INF install sequence as UpdatePrinterDriver, using the
        /// scanner driver fields of the web update.
        /// </summary>
        private void UpdateScannerDriver()
        {
            // THIS IS FROZEN - NOT CURRENTLY USED TO UPDATE SCANNER DRIVERS

            string destFilename;
            // An empty or unparsable installed scanner version makes the method log and return.
            Version localVersion;
            Version updateVersion;

            try
            {
                localVersion = new Version(ScannerDriverCurrentVersion);
                updateVersion = new Version(_webUpdate.ScannerDriverUpdateVersion);
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception updating scanner driver: " + exGen.Message);
                return;
            }

            this._trace.LogMsg("Checking Scanner Driver Version");
            this._trace.LogMsg("  Installed Scanner Driver Version: " + localVersion);
            this._trace.LogMsg("  Update to Scanner Driver: " + updateVersion);

            if (updateVersion.CompareTo(localVersion) > 0)
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = WebRequest.GetSystemWebProxy();
                    backgroundWorkerRunUpdate.ReportProgress(20, myStringHandler.GetString("DriverDownloadingUpdate"));
                    // Swaps the last segment of UpdateLink for the scanner package name.
                    string downloadFile = UpdateLink.Replace(System.IO.Path.GetFileName(UpdateLink), _webUpdate.ScannerDriverUpdateFile);
                    destFilename = System.IO.Path.GetTempPath() + _webUpdate.ScannerDriverUpdateFile;

                    try
                    {
                        this._trace.LogMsg("Downloading Scanner Driver Update from: " + downloadFile + " to: " + destFilename);
                        client.DownloadFile(downloadFile, destFilename);
                    }
                    catch (Exception exGen)
                    {
                        this._trace.LogError("Unable to download " + downloadFile + " " + exGen.Message);
                        throw new System.Exception(myStringHandler.GetString("ErrUnableToDownload").Replace("%FILE%", downloadFile));
                    }
                }

                // The extraction folder is the temp folder plus the zip name without extension.
                string unzipDir = System.IO.Path.GetDirectoryName(destFilename) + "\\" + System.IO.Path.GetFileNameWithoutExtension(destFilename);

                if (System.IO.File.Exists(destFilename))
                {
                    backgroundWorkerRunUpdate.ReportProgress(60, myStringHandler.GetString("DriverExtractingUpdate"));
                    this.MyDeleteDirectory(unzipDir, true); // delete folder in case it exists
                    this.MyCreateDirectory(unzipDir);   // create the extraction folder

                    try
                    {
                        this._trace.LogMsg("Unzipping Scanner Driver Update to " + unzipDir);
                        FileStream fileStreamIn;
                        using (fileStreamIn = File.OpenRead(destFilename))
                        using (var zipInStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fileStreamIn))
                        {
                            var zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                            zip.ExtractZip(destFilename, unzipDir, string.Empty);
                        }
                    }
                    catch (Exception exGen)
                    {
                        this._trace.LogError("Exception unzipping scanner driver: " + exGen.Message);
                        throw new Exception(myStringHandler.GetString("ErrUpdatingScannerDriver"));
                    }
                }

                if (System.IO.Directory.Exists(unzipDir))
                {
                    string[] files = System.IO.Directory.GetFiles(unzipDir);

                    foreach (string file in files)
                    {
                        string infExtension = System.IO.Path.GetExtension(file);

                        // Each INF-like file is installed with the scanner hardware ID from the
                        // web update.
                        if (infExtension != null && infExtension.ToLower().Contains(@"inf"))
                        {
                            backgroundWorkerRunUpdate.ReportProgress(70, myStringHandler.GetString("DriverRunningUpdate"));
                            if (!UpdateDriver(_webUpdate.ScannerDriverInfID, file))
                            {
                                throw new Exception(myStringHandler.GetString("ErrUpdatingScannerDriver"));
                            }
                            backgroundWorkerRunUpdate.ReportProgress(90, myStringHandler.GetString("UpdateComplete"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads and extracts the software zip, then records the .msi path; it does not run the
        /// installer, because DoWork does that afterwards through SendSWUpdate.
        /// </summary>
        private void UpdateSoftware()
        {
            string destFilename;
            Version localVersion;
            Version updateVersion;

            try
            {
                // An empty installed version throws here, so no installed software means no
                // software download.
                localVersion = new Version(SwCurrentVersion);
                updateVersion = new Version(_webUpdate.SoftwareUpdateVersion);
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception updating software: " + exGen.Message);
                return;
            }

            this._trace.LogMsg("Checking SW Version");
            this._trace.LogMsg("  Installed SW Version: " + localVersion.ToString());
            this._trace.LogMsg("  Update to SW: " + updateVersion.ToString());

            // Only a strictly newer web version is downloaded.
            if (updateVersion.CompareTo(localVersion) > 0)
            {                
                using (WebClient client = new WebClient())
                {
                    client.Proxy = WebRequest.GetSystemWebProxy();
                    backgroundWorkerRunUpdate.ReportProgress(20, myStringHandler.GetString("SWDownloadingUpdate"));
                    string downloadFile = UpdateLink.Replace(System.IO.Path.GetFileName(UpdateLink), _webUpdate.SoftwareUpdateFile);
                    destFilename = System.IO.Path.GetTempPath() + _webUpdate.SoftwareUpdateFile;

                    try
                    {
                        this._trace.LogMsg("Downloading SW Update from: " + downloadFile + " to: " + destFilename);
                        // The flag brackets only the download, so the progress worker animates
                        // exactly during it.
                        _fDownloading = true;
                        client.DownloadFile(downloadFile, destFilename);
                        _fDownloading = false;
                    }
                    catch (Exception exGen)
                    {
                        // Cleared on failure too, otherwise the progress worker would keep
                        // looping.
                        _fDownloading = false;
                        this._trace.LogError("Unable to download " + downloadFile + " " + exGen.Message);
                        throw new System.Exception(myStringHandler.GetString("ErrUnableToDownload").Replace("%FILE%", downloadFile));
                    }
                }

                // The extraction folder is the temp folder plus the zip name without extension.
                string unzipDir = System.IO.Path.GetDirectoryName(destFilename) + "\\" + System.IO.Path.GetFileNameWithoutExtension(destFilename);

                if (System.IO.File.Exists(destFilename))
                {
                    backgroundWorkerRunUpdate.ReportProgress(60, myStringHandler.GetString("SWExtractingUpdate"));
                    this.MyDeleteDirectory(unzipDir, true); // delete folder in case it exists
                    this.MyCreateDirectory(unzipDir);   // create the extraction folder

                    try
                    {
                        this._trace.LogMsg("Unzipping SW Update to " + unzipDir);
                        FileStream fileStreamIn;
                        using (fileStreamIn = File.OpenRead(destFilename))
                        using (var zipInStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fileStreamIn))
                        {
                            var zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                            zip.ExtractZip(destFilename, unzipDir, string.Empty);
                        }
                    }
                    catch (Exception exGen)
                    {
                        this._trace.LogError("Exception: " + exGen.Message);
                        throw new Exception(myStringHandler.GetString("ErrUpdatingSW"));
                    }
                }

                // If no folder was extracted, _softwareUpdatePath stays empty and no installer
                // runs.
                if (System.IO.Directory.Exists(unzipDir))
                {
                    string[] files = System.IO.Directory.GetFiles(unzipDir);

                    foreach (string file in files)
                    {
                        // Any extension containing "msi" matches; if several files match, the last
                        // one returned wins.
                        if (System.IO.Path.GetExtension(file).ToLower().Contains(@"msi"))
                        {
                            _trace.LogMsg("Updating SW with " + file);
                            backgroundWorkerRunUpdate.ReportProgress(70, myStringHandler.GetString("SWRunningUpdate"));
                            // This path is what DoWork checks to decide whether to run the
                            // installer.
                            _softwareUpdatePath = file;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the folder and everything under it if present; errors are logged and swallowed.
        /// </summary>
        private void MyDeleteDirectory(string unzipDir, bool recursive)
        {
            try
            {
                if (System.IO.Directory.Exists(unzipDir))
                {
                    this._trace.LogMsg("Delete old " + unzipDir);
                    System.IO.Directory.Delete(unzipDir, true);
                }
            }
            catch (Exception exGen)
            {
                this._trace.LogError("Exception deleting folder: " + exGen.Message);
            }
        }

        // Firmware and PGA updates done together
        private void UpdateFirmwareAndPga()
        {
            // Per printer with a package name: main FW (.ful) if newer, then PGA (.brn) if lower,
            // then a status check, then FW (.fzp) if newer. Any send failure or failed status
            // check throws and stops the whole update.
            _trace.LogMsg("Begin update of firmware/PGA");
            int printerIndex = 0;
            // Filled by DownloadAndUnzipFirmware; all printers share this one extracted package.
            string unzipDir = "";

            string updateMainFWversion = _webUpdate.MainFirmwareUpdateVersion;
            string updateFWversion = _webUpdate.FirmwareUpdateVersion;
            int updatePGAversion = _webUpdate.FirmwareUpdateVersionPGA;

            // Without a web FW version there is nothing to compare or install.
            if (String.IsNullOrEmpty(updateFWversion))
            {
                _trace.LogMsg("No update FW version - can't update");
            }
            else if (DownloadAndUnzipFirmware(out unzipDir))
            {
                int startProgress;
                int finalProgress;
                int secondsToUpdate;

                // Go through printer list to update all printers which need updating
                foreach (string fwUpdateFileName in FwUpdateFileList)
                {
                    // An empty entry means CheckForUpdate_FW found this printer current, so it is
                    // skipped; the index still advances below.
                    if (!String.IsNullOrEmpty(fwUpdateFileName))  // Is there a file for this printer
                    {
                        string currentMainFWversion = MainFwVersionList[printerIndex];
                        string currentFWversion = FwVersionList[printerIndex];
                        int currentPGAversion = PgaVersionList[printerIndex];

                        // Update Main FW file            
                        if (DoesMainFWNeedUpdating(currentMainFWversion, updateMainFWversion))
                        {                            
                            // Every .ful file in the package is sent, each over the 15 to 50
                            // percent band across 220 seconds.
                            string[] files = System.IO.Directory.GetFiles(unzipDir);

                            foreach (string file in files)
                            {
                                startProgress = 15;
                                finalProgress = 50;
                                secondsToUpdate = 220;

                                string fulExtension = System.IO.Path.GetExtension(file);

                                if (fulExtension != null && fulExtension.ToLower().Contains(@"ful"))
                                {
                                    // Send .ful firmware file
                                    _trace.LogMsg("Sending Main FW Update file(s) " + file);
                                    if (!SendFWUpdate(file, PrinterList[printerIndex], updateMainFWversion, startProgress, finalProgress, secondsToUpdate, printerIndex))
                                        throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                                }
                            }                            
                        }

                        // Update PGA if needed
                        if (currentPGAversion < updatePGAversion)
                        {
                            startProgress = 50;
                            secondsToUpdate = 140;

                            if (!DoesFWNeedUpdating(currentFWversion, updateFWversion))
                            {
                                // This means that we are only going to update PGA and don't need to re-boot
                                finalProgress = 95;                                
                            }
                            else
                            {
                                // This means that we are going to update FW (need to re-boot) and PGA, so only update part way here (see below)
                                finalProgress = 75;
                            }

                            string[] files = System.IO.Directory.GetFiles(unzipDir);

                            foreach (string file in files)
                            {
                                string brnExtension = System.IO.Path.GetExtension(file);

                                if (brnExtension != null && brnExtension.ToLower().Contains(@"brn"))
                                {
                                    // Send .brn firmware file
                                    _trace.LogMsg("Sending PGA Update file(s) " + file);
                                    if (!SendFWUpdate(file, PrinterList[printerIndex], @"PGA " + updatePGAversion.ToString(), startProgress, finalProgress, secondsToUpdate, printerIndex))
                                        throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                                }
                            }
                        }

                        // Polls status after the sends: the body runs up to seven times (loops
                        // goes 5, 4 ... 0, -1), pausing 500 ms after each miss.
                        int loops = 5;
                        bool printerResponds = false;
                        do
                        {
                            // Queries the printer name held by the shared printer link, not the
                            // name at printerIndex.
                            if (_lx2000.GetStatusWithRetry(_lx2000.PrinterName))
                            {
                                printerResponds = true;
                                break;
                            }
                            System.Threading.Thread.Sleep(500);
                        } while (loops-- >= 0);

                        // No answer after all tries fails the update; an extra log line notes when
                        // a PGA update was sent.
                        if (!printerResponds)
                        {
                            if (currentPGAversion < updatePGAversion)
                                _trace.LogError("Printer never returned status after PGA update.");
                            throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                        }

                        // The status read above must report at least the target PGA; a lower value
                        // means the PGA flash did not take.
                        if (_lx2000.TorlafenStatus.VersionPGA < updatePGAversion)
                        {
                            _trace.LogError("PGA version not updated. PGA version reported: " + _lx2000.TorlafenStatus.VersionPGA.ToString());
                            throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                        }

                        _trace.LogMsg("Printer Online.");

                        // FW goes last, after the printer has answered; its band starts at 75 if
                        // PGA was flashed, else 50, and ends at 95 over 75 seconds.
                        if (DoesFWNeedUpdating(currentFWversion, updateFWversion))  // Only update FW if it is an upgrade
                        {
                            
                            // Update FW File

                            // If we need to update PGA also, start where we left off above
                            // otherwise pick up at 50 and continue through rest of progress range.
                            string[] files = System.IO.Directory.GetFiles(unzipDir);
                            foreach (string file in files)
                            {
                                if(currentPGAversion < updatePGAversion)
                                    startProgress = 75;
                                else
                                    startProgress = 50;

                                finalProgress = 95;
                                secondsToUpdate = 75;

                                string fzpExtension = System.IO.Path.GetExtension(file);

                                if (fzpExtension != null && fzpExtension.ToLower().Contains(@"fzp"))
                                {
                                    // Send .fzp firmware file
                                    _trace.LogMsg("Sending FW Update file(s) " + file);
                                    if (!SendFWUpdate(file, PrinterList[printerIndex], updateFWversion, startProgress, finalProgress, secondsToUpdate, printerIndex))
                                        throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                                }
                            }
                        }                            
                    }
                // Advances for every entry so the index stays aligned with PrinterList and the
                // version lists.
                printerIndex++;
                }
            }
        }
        
        // download fw update from web and unzip
        // returns false if no file to update
        private bool DownloadAndUnzipFirmware(out string unzipDir)
        {
            // Uses the first non-empty entry of FwUpdateFileList, downloads it once and extracts
            // it; later entries are not downloaded.
            bool fRes = false;
            unzipDir = "";

            // Returns false only when every entry is empty or the list is empty; once a name is
            // found it returns true even if the file did not appear after download.
            foreach (string fwFile in FwUpdateFileList)  // There is only one FW update in the xml file which does all the printers we care about
            {
                if (!String.IsNullOrEmpty(fwFile))
                {
                    string destFilename = System.IO.Path.GetTempPath() + fwFile;
                    // The extraction folder is the temp folder plus the package name without
                    // extension.
                    unzipDir = System.IO.Path.GetDirectoryName(destFilename) + "\\" + System.IO.Path.GetFileNameWithoutExtension(destFilename);

                    // Old extracted files are cleared so only this package's .ful, .brn and .fzp
                    // files are scanned.
                    this.MyDeleteDirectory(unzipDir, true);

                    using (WebClient client = new WebClient())
                    {
                        client.Proxy = WebRequest.GetSystemWebProxy();
                        backgroundWorkerRunUpdate.ReportProgress(5, myStringHandler.GetString("FWDownloadingUpdate"));
                        // The package is fetched from the same folder as the XML update file.
                        string downloadFile = UpdateLink.Replace(System.IO.Path.GetFileName(UpdateLink), fwFile);

                        try
                        {
                            this._trace.LogMsg("Downloading FW Update from: " + downloadFile + " to: " + destFilename);
                            client.DownloadFile(downloadFile, destFilename);
                        }
                        catch (Exception exGen)
                        {
                            this._trace.LogError("Unable to download " + downloadFile + " Exception: " + exGen.Message);
                            throw new System.Exception(myStringHandler.GetString("ErrUnableToDownload").Replace("%FILE%", downloadFile));
                        }
                    }

                    // Extraction happens only if the download left a file behind.
                    if (System.IO.File.Exists(destFilename))
                    {
                        backgroundWorkerRunUpdate.ReportProgress(10, myStringHandler.GetString("FWExtractingUpdate"));
                        this.MyCreateDirectory(unzipDir);   // create the extraction folder

                        try
                        {
                            this._trace.LogMsg("Unzipping FW Update to " + unzipDir);
                            FileStream fileStreamIn;
                            using (fileStreamIn = File.OpenRead(destFilename))
                            using (var zipInStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fileStreamIn))
                            {
                                var zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                                zip.ExtractZip(destFilename, unzipDir, string.Empty);
                            }
                        }
                        catch (Exception exGen)
                        {
                            this._trace.LogError("Exception unzipping FW update: " + exGen.Message);
                            throw new Exception(myStringHandler.GetString("ErrUpdatingFW"));
                        }
                    }
                    
                    fRes = true;
                    break;
                }        
            }

            return fRes;
        }

        /// <summary>
        /// Runs msiexec to install the package quietly without restarting, and returns the outcome
        /// from MyWaitForExit; any exception while starting the process is logged and gives false.
        /// </summary>
        private bool SendSWUpdate(string file)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "msiexec.exe";
            // The path is quoted so spaces in the temp folder do not split the argument.
            startInfo.Arguments = @"/i """ + file + @""" /quiet /norestart";
            startInfo.CreateNoWindow = true;
            // Shell execute is needed for the "runas" verb to request elevation.
            startInfo.UseShellExecute = true;
            // Major version 6 and above asks for elevation through the "runas" verb.
            if (Environment.OSVersion.Version.Major >= 6) // Vista or higher
            {
                startInfo.Verb = "runas";
                _trace.LogMsg("Verb = runas");
            }

            try
            {
                _trace.LogMsg("Process.Start.  Arguments = " + startInfo.Arguments);
                Process myProcess = Process.Start(startInfo);
                _trace.LogError("ProcessID: " + myProcess.Id);
                return MyWaitForExit(myProcess);
            }
            catch (Exception exGen)
            {
                _trace.LogError("Exception running update " + exGen.Message);
            }
            return false;
        }
        
        /// <summary>
        /// Starts RunAfter if one was given; a failure to start is logged and does not stop the
        /// shutdown.
        /// </summary>
        private void LaunchApp()
        {
            if (!String.IsNullOrEmpty(RunAfter))
            {
                try
                {
                    _trace.LogMsg("Starting Process: " + RunAfter);
                    Process.Start(RunAfter);
                }
                catch (Exception ex)
                {
                    _trace.LogError("Exception launching app.  " + ex.Message);
                }
            }
        
        }

        // Software install doesn't return until install is complete; true only if the installer succeeded
        private bool MyWaitForExit(Process myProcess)
        {
            // Polls the installer once a second instead of waiting, moving the bar by 2 points per
            // poll while it is 98 or below.
            _trace.LogMsg("WaitForExit");            
            // Blocks closing the form until polling ends, whichever way it ends.
            _fUpdating = true;

            // Starts from whatever the bar shows after the download.
            int current = progressBarX1.Value;
            // no WaitForExit since Microsoft "runas" can not redirect output so
            // get Exited property to see when done.
            int timeout = 0;  // seconds
            while (!myProcess.HasExited)
            {
                _trace.LogMsg("Process still running");
                if (current <= 98)
                    current += 2;
                backgroundWorkerRunUpdate.ReportProgress(current, myStringHandler.GetString("SWRunningUpdate"));
                myProcess.Refresh();    
                Thread.Sleep(1000);
                // timeout is compared before it is incremented, so the limit trips on the 122nd
                // poll, about 122 seconds in.
                if (timeout++ > 120) // 2 minute timeout
                {
                    _trace.LogError("Timed out waiting for installation");
                    // Cleared on timeout too, so the form can close afterwards.
                    _fUpdating = false;
                    return false;
                }
            }
            _fUpdating = false;
            _trace.LogMsg("Process Exit Code: " + myProcess.ExitCode);

            _trace.LogMsg("WaitForExit complete...");
            // Any other exit code counts as a failed install.
            return myProcess.ExitCode == 0 || myProcess.ExitCode == 3010;  // 3010: installed, reboot required
        }

        // Returns true if success
        private bool SendFWUpdate(string file, string myPrinter, string version, int startProgress, int finalProgress, int secondsToUpdate, int printerIndex)
        {
            // First shows printer and version, such as "PGA 4" for a PGA file, at the starting
            // percentage.
            backgroundWorkerRunUpdate.ReportProgress(startProgress, myPrinter + " - " + version);

            // Only the main FW file depends on the transport; EthernetConnected must have an entry
            // at printerIndex.
            if (file.EndsWith(".ful"))  // main FW file
            {
                if (EthernetConnected[printerIndex])
                {
                    if (!_lx2000.SendFileDirectTCP(file))
                        return false;
                }

                else    // USB connected
                {
                    if (!_lx2000.SendFileDirectUSB(file))
                        return false;
                }
            }
            else
            {
                _lx2000.SendFile(file);
            }

            // A fixed 2 second pause follows the send before the timed progress starts.
            Thread.Sleep(2000);

            // Fills the band evenly over secondsToUpdate seconds. Example: 15 to 50 over 220 s
            // gives a step of 35/220, about 0.16 per second, so roughly 220 one-second ticks.
            double currentProgress = startProgress;
            double progressStep = (finalProgress - currentProgress) / secondsToUpdate;
            while (currentProgress < finalProgress)
            {
                Thread.Sleep(1000);
                backgroundWorkerRunUpdate.ReportProgress((int)currentProgress, myStringHandler.GetString("FWRunningUpdate"));
                currentProgress += progressStep;
            }
            // True means the file was handed over; the timed progress does not check on the
            // printer.
            return true;
        }
       
        /// <summary>
        /// Runs on the UI thread; every report from the update worker carries a string, shown as
        /// the bar's text.
        /// </summary>
        private void backgroundWorkerRunUpdate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarX1.Value = e.ProgressPercentage;
            progressBarX1.Text = (string)e.UserState;
        }
        
        //Sets an application to run after logging in
        //valueName = identifier for registry key
        //runApplicationPath = file to run ex dir\app.exe
        //    The file must either in the path or full path must be specified
        //    You can pass commands here like "cmd /c myapp.exe"
        //Note:  This only runs once on the next reboot.
        //Note:  This must be run as an administrator for Vista
        public void AddApplicationToRunOnce(string valueName, string runApplicationPath)
        {
            // Reads the current user's RunOnce value names to see if an entry containing valueName
            // is already there.
            RegistryKey rkRoot = Registry.CurrentUser.OpenSubKey(runOnceKeyPath);
            string[] valueNames = rkRoot.GetValueNames();
            rkRoot.Close();
            bool hasAlreadyBeenRun = false;

            // Need to check if there is a dependency, i.e. the .NET install has already run once
            foreach (string valName in valueNames)
            {
                // A substring match counts, so any existing value whose name contains valueName
                // prevents adding a new one.
                if (valName.Contains(valueName))
                {
                    hasAlreadyBeenRun = true;
                }
            }

            // If it has been run, do not add our reboot/check key, we will want to run ourselves 
            if (!hasAlreadyBeenRun)
            {
                // Reopens the key for writing and stores the command under valueName.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(runOnceKeyPath, true);
                key.SetValue(valueName, runApplicationPath);
                key.Close();
            }
        }

        // prompt to shut down after driver install
        private void postDriverInstallPrompt(string installResultMsg, ref bool launchApp)
        {
            string message = string.Format("<br/><br/>{0}<br/><br/>{1}<br/><br/>", installResultMsg, myStringHandler.GetString("RebootQuestion"));
            DialogResult res = MessageBoxEx.Show(this, message, "", MessageBoxButtons.YesNo);
            if(res== DialogResult.Yes)
            {
                launchApp = false;
                if (!String.IsNullOrEmpty(RunAfter))
                {
                    AddApplicationToRunOnce("SWFWUpdater", RunAfter);
                }
                // "-r -t 00" asks for a restart with no delay.
                Process.Start("shutdown.exe", "-r -t 00");
            }

        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, successfully or not: reports the result, may
        /// offer a reboot, starts RunAfter unless a reboot was chosen, and closes the form.
        /// </summary>
        private void backgroundWorkerRunUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool fSWError = false;
            bool launchApp = true;

            // e.Result holds the installer outcome only when an .msi was found; otherwise it is
            // not read.
            if (!String.IsNullOrEmpty(_softwareUpdatePath))
            {
                if (!(bool)e.Result)  // installer result from backgroundWorkerRunUpdate_DoWork
                {
                    fSWError = true;
                    this.Cursor = Cursors.Default;
                    MessageBoxEx.Show(myStringHandler.GetString("ErrUpdatingSW"));
                }                
            }

            this.Cursor = Cursors.Default;
            progressBarX1.Enabled = false;
            progressBarX1.Text = "";
            progressBarX1.Value = 100;
            // The message shows the worker's exception text first, then a software error, else the
            // completion text.
            panelExMessage.Text = progressBarX1.Text = e.Error != null ? e.Error.Message : fSWError ? myStringHandler.GetString("ErrUpdatingSW") :myStringHandler.GetString("UpdateComplete");
            TopMost = false;

            // After a driver install the error is shown inside the reboot prompt; otherwise in a
            // plain message box.
            if (e.Error != null)
            {
                this._trace.LogError("Completion error. " + e.Error.Message);
                if (_fDriverUpdated)
                {
                    postDriverInstallPrompt(e.Error.Message, ref launchApp);
                }
                else
                {
                    MessageBoxEx.Show(e.Error.Message);
                }
            }

            else if (!fSWError)
            {
                _trace.LogMsg("Update Complete.");
                // A driver install on success also offers the reboot; otherwise a
                // restart-the-software notice is shown.
                if (_fDriverUpdated)
                {
                    postDriverInstallPrompt(myStringHandler.GetString("UpdateComplete"), ref launchApp);
                }
                else
                {
                    string message = string.Format("<br/><br/>{0}<br/>{1}<br/><br/>", myStringHandler.GetString("UpdateComplete"), myStringHandler.GetString("SoftwareRestart"));
                    MessageBoxEx.Show(this, message);
                }
            }

            if (launchApp)
            {
                LaunchApp();
            }
            
            _trace.LogMsg("Shutting down...");
            // _fUpdating is false by now, so the close is not cancelled.
            Close();
        }


        /// <summary>
        /// Checks up to four times that the first printer is reachable, showing a message and
        /// pausing one second after each failure; with no printers the update starts straight away.
        /// </summary>
        private void buttonXUpdate_Click(object sender, EventArgs e)
        {
            int maxTests = 4;
            bool response = false;
            while(maxTests-- > 0)
            {
                if(PrinterList.Count == 0)
                {
                    _trace.LogMsg("Printer not defined for update continue");
                    response = true;
                    break;
                }
                // Only the first printer in the list is checked.
                response = IsPrinterCommunicating(PrinterList[0]);

                if (!response)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to communicate with the printer.  Make sure the printer is powered on and the USB/Ethernet cable is connected.");
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    break;
                }
            }

            // If all four tries fail, nothing starts and the button stays visible for another try.
            if (response)
            {
                TopMost = false;
                buttonXUpdate.Visible = false;
                progressBarX1.Enabled = true;
                progressBarX1.Visible = true;
                this.Cursor = Cursors.WaitCursor;
                // The progress worker starts first so it is already waiting when the software
                // download begins.
                this.backgroundWorkerProgressBar.RunWorkerAsync();
                this.backgroundWorkerRunUpdate.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Only the Offline state counts as not communicating; every other state passes.
        /// </summary>
        private bool IsPrinterCommunicating(string printerName)
        {
            PrinterState printerState = _lx2000.GetState(printerName);
            if (printerState == PrinterState.Offline)
            {
                _trace.LogError("Printer not communicating!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels any close, including the program's own Close calls, while MyWaitForExit is
        /// polling the installer.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_fUpdating)
            {
                _trace.LogMsg("Form Closing request denied during update");
                e.Cancel = true;
            }
            else
                _trace.LogMsg("Form Closing - ###########################################################################");
        }

        // User clicked on change list
        private void panelExMessage_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            // The form is taken off top so the change notes box can appear in front.
            TopMost = false;
            if (e.HRef == "SWChanges")
            {
                // Line breaks in the notes are turned into markup breaks so the message box shows
                // them.
                MessageBoxEx.Show(_webUpdate.SoftwareUpdateDetails.Replace("\n", "<br/>"), myStringHandler.GetString("SWUpdateChanges"));
            }
            else if (e.HRef == "FWChanges")
            {
                MessageBoxEx.Show(_webUpdate.FirmwareUpdateDetails.Replace("\n", "<br/>"), myStringHandler.GetString("FWUpdateChanges"));            
            }
            else if (e.HRef == "PrinterDriverChanges")
            {
                MessageBoxEx.Show(_webUpdate.PrinterDriverUpdateDetails.Replace("\n", "<br/>"), myStringHandler.GetString("PrinterDriverChanges"));
            }
            else if (e.HRef == "ScannerDriverChanges")
            {
                MessageBoxEx.Show(_webUpdate.ScannerDriverUpdateDetails.Replace("\n", "<br/>"), myStringHandler.GetString("ScannerDriverChanges"));
            }
        }

        // Continuous progress from 20-99% while downloading
        private void backgroundWorkerProgressBar_DoWork(object sender, DoWorkEventArgs e)
        {
            // Waits in 100 ms steps until UpdateSoftware starts its download, then raises the bar
            // one point a second from 20, stopping at 99, until the download ends.
            int percent = 20;
            while (!_fDownloading)
            {
                Thread.Sleep(100);
            }

            // Both workers set the bar's value, so during the download it shows whichever reported
            // last.
            while (_fDownloading)
            {                
                backgroundWorkerProgressBar.ReportProgress(percent);
                if(percent < 99)
                    percent++;
                Thread.Sleep(1000); // 4.5 MB in 80 seconds
            }
        }

        /// <summary>
        /// Sets only the value; the text stays as the update worker last set it.
        /// </summary>
        private void backgroundWorkerProgressBar_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarX1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Sets the UI culture of the calling thread, which Form1_Load calls on the UI thread; any
        /// LanguageIn not listed here falls back to English.
        /// </summary>
        private void SetCulture() 
        {
            if (LanguageIn == (short)Languages.ChineseSimp)
                Thread.CurrentThread.CurrentUICulture = m_ChineseCulture;
            else if (LanguageIn == (short)Languages.ChineseTrad)
                Thread.CurrentThread.CurrentUICulture = m_ChineseTradCulture;
            else if (LanguageIn == (short)Languages.Dutch)
                Thread.CurrentThread.CurrentUICulture = m_DutchCulture;
            else if (LanguageIn == (short)Languages.French)
                Thread.CurrentThread.CurrentUICulture = m_FrenchCulture;
            else if (LanguageIn == (short)Languages.German)
                Thread.CurrentThread.CurrentUICulture = m_GermanCulture;
            else if (LanguageIn == (short)Languages.Italian)
                Thread.CurrentThread.CurrentUICulture = m_ItalianCulture;
            else if (LanguageIn == (short)Languages.Japanese)
                Thread.CurrentThread.CurrentUICulture = m_JapaneseCulture;
            else if (LanguageIn == (short)Languages.Korean)
                Thread.CurrentThread.CurrentUICulture = m_KoreanCulture;
            else if (LanguageIn == (short)Languages.Spanish)
                Thread.CurrentThread.CurrentUICulture = m_SpanishCulture;
            else
                Thread.CurrentThread.CurrentUICulture = m_EnglishCulture;

        }
    }
}
