/*
 * Builds a zipped support report. GenerateReport writes the caller's error text and a freshly
 * gathered system summary (OS, memory and processors via WMI, printers with queue counts, running
 * processes, installed programs from the registry) to a text file. It then stages copies of log,
 * dbg and xml files from the shared application-data folder and its SWFWUpdater subfolder into
 * Temp folders, adds matching files from the user temp folder and optionally the Crashes folder,
 * saves everything as one zip, and removes the staged copies. One eagerly created instance is
 * shared through Instance, and _systemInfo carries the summary from RefreshReportFile to
 * GenerateReport, so the refresh must run before the summary is written.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using Ionic.Zip;
using Microsoft.Win32;

namespace StatusJ5000.Tracing
{
    internal class TorlafenSupportReportST
    {
        /// <summary>
        /// Created by the static initializer, so every Instance read returns this same object.
        /// </summary>
        private static readonly TorlafenSupportReportST instance = new TorlafenSupportReportST();
        private string _systemInfo = null;
        /// <summary>
        /// String lookup that supplies the localized SavedTo and ErrorSavingReport texts.
        /// </summary>
        private readonly StringHandlerST _myString;

        private TorlafenSupportReportST()
        {
            _myString = StringHandlerST.Instance;
        }

        public static TorlafenSupportReportST Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns true, with result holding the error text and the zip path, when the archive is
        /// saved. Any exception in writing, staging, zipping or cleanup lands in the catch, which
        /// returns false. pathIn has no extension: for C:\Reports\crash it writes
        /// C:\Reports\J5000.txt and saves C:\Reports\crash.zip.
        /// </summary>
        public bool GenerateReport(string pathIn, string errorMessage, out string result, bool crashes)
        {
            string programDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Settings.Default.AppDataFolder);
            // The updater folder is staged separately because CreateTempApplicationFiles reads
            // only the top level of the folder it is given.
            string updateProgramDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Settings.Default.AppDataFolder, "SWFWUpdater");

            try
            {
                ArrayList pFiles = new ArrayList();
                string outFile = Path.Combine(Path.GetDirectoryName(pathIn), "J5000.txt");

                using (StreamWriter sw = File.CreateText(outFile))
                    if (sw != null)
                    {
                        sw.Write(errorMessage);
                        // The summary is rebuilt between the two writes so it follows the error
                        // text; false selects plain CRLF text instead of HTML tags.
                        RefreshReportFile(false);
                        sw.Write(_systemInfo);
                        sw.Close();
                    }
                pFiles.Add(outFile);

                // Staging must finish before zipping; the list holds the Temp copies' paths, not
                // the originals.
                CreateTempApplicationFiles(programDataPath, ref pFiles);
                CreateTempApplicationFiles(updateProgramDataPath, ref pFiles);
                GrabTempFiles(ref pFiles);
                if (crashes == true) GrabCrashesZipFiles(ref pFiles);

                using (ZipFile zip = new ZipFile())
                {
                    foreach (string pFile in pFiles)
                    {
                        // The text file goes to the archive root. Every other file keeps its
                        // directory path inside the zip, so same-named copies from the two Temp
                        // folders don't collide. Paths that no longer exist are skipped.
                        if (File.Exists(pFile) && pFile == outFile)
                            zip.AddFile(pFile, "");
                        else if (File.Exists(pFile))
                            zip.AddFile(pFile);
                    }
                    // Cleanup below runs only after Save returns, and Crashes files are removed
                    // only when crashes is true, which is also the only case in which they were
                    // packed.
                    zip.Save(pathIn + ".zip");
                    result = errorMessage + " " + _myString.Get("SavedTo") + "\r\n\r\n" + pathIn + ".zip";
                    if (File.Exists(outFile)) File.Delete(outFile);
                    DeleteTempApplicationFiles(programDataPath);
                    DeleteTempApplicationFiles(updateProgramDataPath);
                    if (crashes == true) DeleteCrashesZipFiles();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The out parameter must be set on this path too; the staged Temp copies and the
                // text file are left in place here.
                result = _myString.Get("ErrorSavingReport") + "\r\n\r\n" + pathIn + ".zip\r\n" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Empties or creates programDataPath\Temp. Then it copies each top-level file whose
        /// lowercase extension contains log, dbg or xml into that folder and appends the copy's
        /// path to sFiles. Creating Temp also creates programDataPath if it is missing, so the
        /// GetFiles call below finds the folder. Contains matches .xml and also longer extensions
        /// such as .xmlx.
        /// </summary>
        private void CreateTempApplicationFiles(string programDataPath, ref ArrayList sFiles)
        {
            DirectoryInfo di = new DirectoryInfo(programDataPath);
            string tempFolder = Path.Combine(programDataPath, "Temp");
            // Clearing first drops stale copies from an earlier run, which would otherwise make
            // File.Copy throw on an existing name.
            if (Directory.Exists(tempFolder))
            {
                DirectoryInfo tempDir = new DirectoryInfo(tempFolder);
                foreach (FileInfo file in tempDir.GetFiles())
                {
                    File.Delete(file.FullName);
                }
            }
            else
            {
                Directory.CreateDirectory(tempFolder);
            }

            foreach (FileInfo file in di.GetFiles())
            {
                if (file.Extension.ToLower().Contains("log") || file.Extension.ToLower().Contains("dbg") || file.Extension.ToLower().Contains("xml"))
                {
                    try
                    {
                        File.Copy(file.FullName, Path.Combine(tempFolder, file.Name));
                        sFiles.Add(Path.Combine(tempFolder, file.Name));
                    }
                    catch (Exception)
                    {
                        // File.Copy fails on a file another process holds open for writing, such
                        // as an active log, and opening it with FileShare.ReadWrite reads it
                        // anyway. An exception here is not caught locally and ends GenerateReport.
                        using (FileStream source = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (FileStream dest = new FileStream(Path.Combine(tempFolder, file.Name), FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                            {
                                source.CopyTo(dest);
                                dest.Close();
                                sFiles.Add(Path.Combine(tempFolder, file.Name));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the staged copies and ignores per-file delete errors, then removes the Temp
        /// folder itself; the non-recursive Directory.Delete needs the folder empty.
        /// </summary>
        private void DeleteTempApplicationFiles(string programDataPath)
        {
            string tempFolder = Path.Combine(programDataPath, "Temp");
            if (Directory.Exists(tempFolder))
            {
                DirectoryInfo tempDir = new DirectoryInfo(tempFolder);
                foreach (FileInfo file in tempDir.GetFiles())
                {
                    try
                    {
                        File.Delete(file.FullName);
                    }
                    catch { }
                }
                Directory.Delete(tempFolder);
            }
        }

        /// <summary>
        /// Adds every file of the Crashes folder under the shared application-data folder as it
        /// stands, without staging copies.
        /// </summary>
        private void GrabCrashesZipFiles(ref ArrayList sFiles)
        {
            string crashPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Settings.Default.AppDataFolder);
            string sCrashFiles = Path.Combine(crashPath, "Crashes");
            if (Directory.Exists(sCrashFiles))
            {
                DirectoryInfo di = new DirectoryInfo(sCrashFiles);
                foreach (FileInfo file in di.GetFiles())
                {
                    sFiles.Add(file.FullName);
                }
            }
        }

        /// <summary>
        /// Collects files in the user temp folder that match *Dyn.*.xml or *IoMgmtAdapters.*.xml.
        /// Both lookups run before any add, so an error in either leaves sFiles unchanged.
        /// </summary>
        private void GrabTempFiles(ref ArrayList sFiles)
        {
            try
            {
                string[] sDynFiles = Directory.GetFiles(Path.GetTempPath(), "*Dyn.*.xml");
                string[] sAdapterFiles = Directory.GetFiles(Path.GetTempPath(), "*IoMgmtAdapters.*.xml");
                foreach (string f in sDynFiles) sFiles.Add(f);
                foreach (string f in sAdapterFiles) sFiles.Add(f);
            }
            catch { }
        }

        /// <summary>
        /// Deletes the Crashes files but keeps the folder; files that can't be deleted stay where
        /// they are.
        /// </summary>
        private void DeleteCrashesZipFiles()
        {
            string sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Settings.Default.AppDataFolder);
            string sCrashFiles = Path.Combine(sPath, "Crashes");
            if (Directory.Exists(sCrashFiles))
            {
                DirectoryInfo di = new DirectoryInfo(sCrashFiles);
                foreach (FileInfo file in di.GetFiles())
                {
                    try
                    {
                        File.Delete(file.FullName);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Rebuilds _systemInfo from scratch on each call. fUseMarkup true uses &lt;br/&gt;,
        /// &lt;b&gt; and &lt;/b&gt;; false uses CRLF and no bold.
        /// </summary>
        private void RefreshReportFile(bool fUseMarkup)
        {
            string sBrk;
            string sBoldStart, sBoldEnd;
            if (fUseMarkup)
            {
                sBrk = "<br/>";
                sBoldStart = "<b>";
                sBoldEnd = "</b>";
            }
            else
            {
                sBrk = "\r\n";
                sBoldStart = "";
                sBoldEnd = "";
            }
            string systemInfo = sBoldStart + "Syranex Support Report" + sBrk;
            systemInfo += "Generated " + DateTime.Now.ToLongDateString() + "  " + DateTime.Now.ToLongTimeString() + sBrk +sBrk +sBrk;
            systemInfo += "---  System Information  ---" + sBoldEnd + sBrk;

            // A WMI failure, for example a null property whose ToString throws, abandons the rest
            // of this section but keeps the text appended so far. The printer, process and
            // application sections still follow.
            try
            {
                ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                ManagementObjectCollection info = searcher.Get();

                foreach (ManagementObject sys in info)
                {
                    string sName = sys["name"].ToString();
                    string sVersion = sys["version"].ToString();
                    string sComputerName = sys["csname"].ToString();
                    string sManufacturer = sys["manufacturer"].ToString();
                    systemInfo += "OS: " + sName + sBrk;
                    systemInfo += "    " + sVersion + sBrk;
                    systemInfo += "    " + sComputerName + sBrk;
                    systemInfo += "    " + sManufacturer + sBrk + sBrk;

                    // The memory and processor queries sit inside the OS loop, so their text is
                    // appended once per OS instance returned.
                    ManagementScope theScope = new ManagementScope();
                    ObjectQuery theQuery = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
                    ManagementObjectSearcher theMOS = new ManagementObjectSearcher(theScope, theQuery);
                    ManagementObjectCollection theMOC = theMOS.Get();
                    systemInfo += "Memory" + sBrk;
                    foreach (ManagementObject theMO in theMOC)
                    {
                        systemInfo += "   Memory Stick Capacity: " + theMO.Properties["Capacity"].Value + sBrk;
                    }

                    ManagementClass processorInfo = new ManagementClass("Win32_Processor");
                    ManagementObjectCollection processorInfoCollection = processorInfo.GetInstances();
                    foreach (ManagementObject obj in processorInfoCollection)
                    {
                        systemInfo += "Processor: " + obj.Properties["ProcessorId"].Value + sBrk;
                        systemInfo += "   Architecture: " + obj.Properties["Architecture"].Value + sBrk;
                        systemInfo += "   MaxClockSpeed: " + obj.Properties["MaxClockSpeed"].Value + sBrk;
                        systemInfo += "   Family: " + obj.Properties["Family"].Value + sBrk;
                        systemInfo += "   Name: " + obj.Properties["Name"].Value + sBrk;
                        systemInfo += "   NumberOfCores: " + obj.Properties["NumberOfCores"].Value + sBrk;
                    }
                }
            }
            catch { }

            // These helpers have no local try/catch, so an exception from them reaches
            // GenerateReport's catch.
            systemInfo += sBrk + sBoldStart + "Printers" + sBoldEnd + sBrk;
            systemInfo += GetPrinters(sBrk);

            systemInfo += sBrk + sBoldStart + "Active Processes" + sBoldEnd + sBrk;
            systemInfo += GetProcesses(sBrk);

            systemInfo += sBrk + sBoldStart + "Installed Applications" + sBoldEnd + sBrk;
            systemInfo += GetApps(sBrk);
            _systemInfo = systemInfo;
        }

        private string GetPrinters(string sBrk)
        {
            string sPrinters = "";
            // Each printer triggers its own full Win32_PrintJob query, which
            // GetPrintJobsCollection then filters.
            foreach (string sPrinter in PrinterSettings.InstalledPrinters)
            {
                StringCollection printJobsCollection = GetPrintJobsCollection(sPrinter);
                sPrinters += sPrinter + "( " + printJobsCollection.Count.ToString() + " documents in queue)" + sBrk;
            }
            return sPrinters;
        }

        /// <summary>
        /// A Win32_PrintJob Name has the form "printer, jobId", and the text before the first comma
        /// is compared case-insensitively with printerName. For "Office, 12" the printer part is
        /// "Office".
        /// </summary>
        private static StringCollection GetPrintJobsCollection(string printerName)
        {
            StringCollection jobsInQueue = new StringCollection();

            ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM Win32_PrintJob");

            ManagementObjectCollection moc = mos.Get();

            foreach (ManagementObject mo in moc)
            {
                string tempPrinterName = mo.Properties["Name"].Value.ToString();
                string sPrinter = tempPrinterName.Split(',')[0];

                string jobName = mo.Properties["Document"].Value.ToString();

                if (string.Compare(sPrinter, printerName, true) == 0)
                {
                    jobsInQueue.Add(jobName);
                }
            }
            return jobsInQueue;
        }

        /// <summary>
        /// Lists HKLM Uninstall entries that have a DisplayName, as "name  version" when
        /// DisplayVersion exists and as the name alone otherwise. Entries without DisplayName are
        /// skipped, and each subkey is closed after reading.
        /// </summary>
        private string GetApps(string sBrk)
        {
            string sApps = "";
            RegistryKey localKey = Registry.LocalMachine;
            RegistryKey rkLocSW = localKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
            if (rkLocSW != null)
            {
                string[] skNames = rkLocSW.GetSubKeyNames();
                for (int i = 0; i < skNames.Length; i++)
                {
                    RegistryKey rkRawApp = rkLocSW.OpenSubKey(skNames[i]);
                    if (rkRawApp != null && ValueNameExists(rkRawApp.GetValueNames(), "DisplayName"))
                    {
                        if (ValueNameExists(rkRawApp.GetValueNames(), "DisplayVersion"))
                            sApps += rkRawApp.GetValue("DisplayName") + "  " + rkRawApp.GetValue("DisplayVersion") + sBrk;
                        else
                            sApps += rkRawApp.GetValue("DisplayName") + sBrk;
                    }
                    if (rkRawApp != null) rkRawApp.Close();
                }
            }
            if (rkLocSW != null) rkLocSW.Close();
            return sApps;
        }

        /// <summary>
        /// Case-insensitive linear match of one name against an array of value names.
        /// </summary>
        private bool ValueNameExists(string[] valueNames, string valueName)
        {
            foreach (string vn in valueNames)
            {
                if (vn.ToLower() == valueName.ToLower()) return true;
            }
            return false;
        }

        /// <summary>
        /// One indented line per running process name, in the order Process.GetProcesses returns
        /// them.
        /// </summary>
        private string GetProcesses(string sBrk)
        {
            string sProcesses = "";
            Process[] processList = Process.GetProcesses();
            foreach (Process p in processList)
            {
                sProcesses += "  " + p.ProcessName + sBrk;
            }
            return sProcesses;
        }
    }
}
