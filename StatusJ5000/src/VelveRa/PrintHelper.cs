/*
 * Wraps the Windows spooler, WMI and SetupAPI for one printer tool: it reads driver file versions
 * and the default printer, inspects and purges print queues found by full name, and lists local
 * printers by driver name. For raw USB output, GetConnection finds a present device interface
 * whose path carries the wanted vid and pid and opens it for read and write. It hands back a
 * FileStream that SendFileDirectUSB then fills in writes of up to 32768 bytes. The queue readers
 * go through GetPrintQueue, so an unknown name or any spooler error reads as an empty queue
 * rather than an exception; PurgePrintQueue opens its queue itself and throws.
 */
namespace VelveRa {
    using Microsoft.Win32;
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Printing;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class PrintHelper {
        /// <summary>
        /// Win32 error codes that GetDefaultPrinter checks: FILE_NOT_FOUND means no default printer
        /// is set, and INSUFFICIENT_BUFFER means the size probe worked and reported a length.
        /// </summary>
        const int ERROR_FILE_NOT_FOUND = 2;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        [DllImport("winspool.drv",
                    EntryPoint = "GetPrinterDriverDirectory")]
        static extern bool
        GetPrinterDriverDirectory(System.Text.StringBuilder pName, System.Text.StringBuilder pEnv, Int32 Level, [Out] System.Text.StringBuilder outPath, int bufferSize, ref int Bytes);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string name);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool GetDefaultPrinter(StringBuilder pszBuffer, ref int pcchBuffer);

        /// <summary>
        /// Builds the path from the spooler's driver directory plus the \3\ subfolder and reads
        /// that file's version resource. The FileVersion is null when the DLL has no version info.
        /// Both name arguments passed to GetPrinterDriverDirectory are null, so the local server
        /// and the current environment are used, with a 1024-character buffer.
        /// </summary>
        public static string GetPrinterDriverVersion(string driverDLL) {
            string path = "";

            StringBuilder sb = new StringBuilder(1024);
            Int32 bytes = 0;
            GetPrinterDriverDirectory(null, null, 1, sb, 1024, ref bytes);

            path = sb.ToString() + "\\3\\" + driverDLL;
            FileVersionInfo verFile = FileVersionInfo.GetVersionInfo(path);

            return verFile.FileVersion;
        }

        /// <summary>
        /// Uses two steps: the first call passes a null buffer so Windows reports the needed length
        /// in characters, and the second call passes a buffer of that length. It returns null when
        /// no default printer exists and throws Win32Exception for any other error.
        /// </summary>
        public static string GetDefaultPrinter() {
            int bufferSize = 0;
            if (GetDefaultPrinter(null, ref bufferSize)) {
                return null;
            }
            int error = Marshal.GetLastWin32Error();
            if (error == PrintHelper.ERROR_INSUFFICIENT_BUFFER) {
                StringBuilder sb = new StringBuilder(bufferSize);

                if (GetDefaultPrinter(sb, ref bufferSize)) {
                    return sb.ToString();
                }

                error = Marshal.GetLastWin32Error();
            }
            if (error == PrintHelper.ERROR_FILE_NOT_FOUND) {
                return null;
            }

            throw new Win32Exception(Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// Counts the jobs on the queue whose FullName equals printerName. The result is 0 both for
        /// an empty queue and when the queue cannot be found.
        /// </summary>
        public static int GetNumberOfPrintJobs(string printerName) {
            int intJobs = 0;

            PrintQueue printQ = GetPrintQueue(printerName);
            if (printQ != null)
                intJobs = printQ.NumberOfJobs;

            return intJobs;
        }

        /// <summary>
        /// Returns true as soon as any job on the queue reports IsInError, and false for an empty
        /// or unknown queue.
        /// </summary>
        public static bool IsJobInError(string printerName) {
            PrintQueue printQ = GetPrintQueue(printerName);
            if (printQ != null) {
                // Refresh reloads the queue's properties from the spooler, so the job list
                // reflects the current state rather than the moment the PrintQueue object was
                // built.
                printQ.Refresh();
                PrintJobInfoCollection queueJobs = printQ.GetPrintJobInfoCollection();
                foreach (PrintSystemJobInfo pji in queueJobs) {
                    if (pji.IsInError) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the name of the first job that has a non-empty name, in the order the spooler
        /// lists the jobs, or an empty string when no job qualifies.
        /// </summary>
        public static string GetNameOfCurrentJob(string printerName) {
            PrintQueue printQ = GetPrintQueue(printerName);
            if (printQ != null) {
                printQ.Refresh();
                PrintJobInfoCollection queueJobs = printQ.GetPrintJobInfoCollection();
                foreach (PrintSystemJobInfo pji in queueJobs) {
                    if (pji.Name.Length > 0) {
                        return (pji.Name);
                    }
                }
            }
            return "";
        }

        public static bool IsJobsInQueue(string printerName) {
            if (GetNumberOfPrintJobs(printerName) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Scans every queue on the local print server for an exact, case-sensitive FullName match.
        /// Any exception during enumeration is swallowed and reported as null, the same result as
        /// no match.
        /// </summary>
        public static PrintQueue GetPrintQueue(string printer) {
            try {
                LocalPrintServer server = new LocalPrintServer();
                PrintQueueCollection queueCollection = server.GetPrintQueues();
                foreach (PrintQueue pq in queueCollection) {
                    if (pq.FullName == printer) {
                        return pq;
                    }
                    pq.Dispose();
                }
            }
            catch (Exception) {
            }
            return null; // failed
        }

        /// <summary>
        /// Opens the queue with administrate rights and deletes all of its jobs. It returns true
        /// once Purge finishes; a failure such as missing rights or an unknown name throws to the
        /// caller instead of returning false.
        /// </summary>
        public static bool PurgePrintQueue(string printer) {
            bool isOk = false;
            using (PrintServer printServer = new PrintServer()) {
                using (PrintQueue pq = new PrintQueue(printServer, printer, PrintSystemDesiredAccess.AdministratePrinter)) {
                    pq.Purge();
                    isOk = true;
                }
            }

            return isOk;
        }

        /// <summary>
        /// Queries WMI Win32_Printer on the local machine and appends the Name of every printer
        /// whose DriverName matches exactly and which is not working offline. The list is added to,
        /// not cleared, so callers must empty it first to avoid repeats. Returns true when at least
        /// one name was added.
        /// </summary>
        public static bool GetPrinterList(string driverName, ref List<string> printerList) {
            bool retVal = false;
            ConnectionOptions oConn = new ConnectionOptions();
            oConn.Authentication = AuthenticationLevel.Default;
            oConn.Impersonation = ImpersonationLevel.Impersonate;
            ManagementScope oMs = new ManagementScope("\\\\" + Environment.MachineName, oConn);
            ObjectQuery oQuery = new ObjectQuery("select * from Win32_Printer");
            //Win32_Printer is WMI class
            ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);
            ManagementObjectCollection oReturnCollection = oSearcher.Get();

            if (oReturnCollection != null) {
                foreach (ManagementObject oReturn in oReturnCollection) {
                    if (oReturn.Properties["DriverName"].Value.ToString() == driverName) {
                        // WorkOffline comes back as a Boolean whose text is True or False;
                        // lowering it makes the comparison case-blind.
                        if (oReturn["WorkOffline"].ToString().ToLower().Equals("true")) { continue; }

                        printerList.Add(oReturn.Properties["Name"].Value.ToString());
                        retVal = true;
                    }
                }
                oReturnCollection.Dispose();
            }
            oSearcher.Dispose();
            return retVal;
        }

        /// <summary>
        /// Returns an open read/write stream on the first present printer interface whose path
        /// matches vid and pid, compared in lower case. It returns null when nothing matches or
        /// opening fails. The caller owns the stream and must dispose it, which also closes the
        /// device handle.
        /// </summary>
        public static FileStream GetConnection(string vid, string pid) {
            FileStream fileStream = null;

            try {
                string path = GetConnectedDevice(Win32.PrinterGuid, vid, pid);
                if (!string.IsNullOrEmpty(path)) {
                    SafeFileHandle deviceHandle = createDeviceHandle(path);
                    fileStream = new FileStream(deviceHandle, FileAccess.ReadWrite);
                }
            }
            catch (Exception) {
            }

            return fileStream;
        }

        private static string GetConnectedDevice(Guid deviceGuid, string vid, string pid) {
            string ret = "";
            // Lists only interfaces of the printer class GUID that are currently present, using
            // the device-interface form of the list.
            IntPtr hInfoSet = Win32.SetupDiGetClassDevs(ref deviceGuid, 0, IntPtr.Zero, Win32.DIGCF_PRESENT | Win32.DIGCF_DEVICEINTERFACE);
            if (hInfoSet.ToInt64() != -1) {
                bool moreItems = true;
                int itemIndex = 0;
                while (moreItems) {
                    Win32.SP_DEVICE_INTERFACE_DATA interfaceData = new Win32.SP_DEVICE_INTERFACE_DATA();
                    interfaceData.cbSize = Marshal.SizeOf(interfaceData);

                    // Returns false once itemIndex passes the last interface, which ends the loop.
                    moreItems = Win32.SetupDiEnumDeviceInterfaces(hInfoSet, IntPtr.Zero, ref deviceGuid, itemIndex, ref interfaceData);
                    if (moreItems) {
                        Win32.SP_DEVINFO_DATA devData = new Win32.SP_DEVINFO_DATA();
                        devData.cbSize = Marshal.SizeOf(devData);

                        // The detail structure's cbSize must match the native layout, not the
                        // marshalled size. When SP_DEVINFO_DATA marshals to 32 bytes the code uses
                        // 6 plus the char size, otherwise 4 plus it; with two-byte chars that
                        // gives 8 or 6.
                        int detailStructSize = (devData.cbSize == 32 ? 6 : 4) + Marshal.SystemDefaultCharSize;

                        // Create DetailData structure w/default Path size
                        Win32.SP_DEVICE_INTERFACE_DETAIL_DATA interfaceDetailData = new Win32.SP_DEVICE_INTERFACE_DETAIL_DATA { cbSize = detailStructSize };

                        UInt32 requiredSize;
                        Int32 detailBufferSize = 12; //sizeof SP_DEVICE_INTERFACE_DETAIL_DATA with 64bit padding

                        // The first call uses a small size only to obtain requiredSize; the second
                        // call repeats with that size so DevicePath is filled.
                        bool result = Win32.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref interfaceData, ref interfaceDetailData, detailBufferSize, out requiredSize, ref devData);
                        detailBufferSize = Convert.ToInt32(requiredSize);
                        result = Win32.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref interfaceData, ref interfaceDetailData, detailBufferSize, out requiredSize, ref devData);
                        if (result) {
                            try {
                                // A path without vid or pid makes the parsers throw
                                // ArgumentException, including ArgumentOutOfRangeException for a
                                // path too short after the match. The catch below skips that
                                // interface instead of ending the search.
                                if (ParseVid(interfaceDetailData.DevicePath) == vid.ToLower()) {
                                    if (ParsePid(interfaceDetailData.DevicePath) == pid.ToLower()) {
                                        ret = interfaceDetailData.DevicePath;
                                        // The break leaves the while loop, so the device info list
                                        // is still destroyed below.
                                        break;
                                    }
                                }
                            }
                            catch (ArgumentException) {
                            }
                        }
                    }
                    itemIndex++;
                }
            }
            Win32.SetupDiDestroyDeviceInfoList(hInfoSet);
            return ret;
        }

        /// <summary>
        /// Takes the four characters after the three letters and one separator. For example, a path
        /// containing #vid_abcd&amp;pid_0123# finds vid, skips vid_ and returns abcd. The search is
        /// ordinal and case-sensitive, so the path must spell vid in lower case.
        /// </summary>
        private static string ParseVid(string devicePath) {
            int index = devicePath.IndexOf("vid", System.StringComparison.Ordinal);

            if (index != -1) {
                return devicePath.Substring(index + 4, 4).ToLower();
            }

            throw new ArgumentException("VID not found in devicePath");
        }

        /// <summary>
        /// Follows the same rule as ParseVid for the pid field, so vid_abcd&amp;pid_0123 yields
        /// 0123.
        /// </summary>
        private static string ParsePid(string devicePath) {
            int index = devicePath.IndexOf("pid", System.StringComparison.Ordinal);

            if (index != -1) {
                return devicePath.Substring(index + 4, 4).ToLower();
            }

            throw new ArgumentException("PID not found in devicePath");
        }

        /// <summary>
        /// Opens the interface path as an existing device with shared read and write. An invalid
        /// handle becomes an IOException, which GetConnection turns into a null result.
        /// </summary>
        private static SafeFileHandle createDeviceHandle(string devicePath) {
            SafeFileHandle newDeviceHandle;

            newDeviceHandle = Win32.CreateFile(devicePath, Win32.EFileAccess.GenericRead | Win32.EFileAccess.GenericWrite, Win32.EFileShare.Read | Win32.EFileShare.Write, 0, Win32.ECreationDisposition.OpenExisting, Win32.EFileAttributes.Normal, IntPtr.Zero);
            if (newDeviceHandle == null) {
                throw new IOException();
            }
            if (newDeviceHandle.IsInvalid) {
                throw new IOException();
            }

            return newDeviceHandle;
        }

        /// <summary>
        /// Reads the whole file into memory, then writes it to usbStream in pieces of at most 32768
        /// bytes. For example, a 70000-byte file goes out as 32768, 32768 and 2464 bytes. Returns
        /// false if any write throws. usbStream stays open and belongs to the caller.
        /// </summary>
        public static bool SendFileDirectUSB(FileStream usbStream, string szFileName) {
            FileStream fs = new FileStream(szFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader br = new BinaryReader(fs);

            bool isOk = true;
            int lengthToRead = Convert.ToInt32(fs.Length);
            byte[] fileBytes = br.ReadBytes(lengthToRead);

            //writes the bytes to usb
            try {
                int bytesToSend = lengthToRead;
                while (bytesToSend > 0) {
                    int packetSize;
                    if (bytesToSend > 32768)
                        packetSize = 32768;
                    else
                        packetSize = bytesToSend;

                    // lengthToRead - bytesToSend is the count already written, so it is the start
                    // offset of this piece: 0, then 32768, then 65536 in the 70000-byte example.
                    usbStream.Write(fileBytes, lengthToRead - bytesToSend, packetSize);
                    bytesToSend = bytesToSend - packetSize;
                }
            }
            catch (Exception) {
                isOk = false;
            }

            fs.Close();
            return isOk;
        }
    }
}
