/*
 * Decides whether new software or firmware should be installed. It tries up to three update
 * sources in turn, stopping once one reports an update. For each source it builds a command line
 * describing the connected printer, asks the updater whether that source has an update, and, if
 * so, asks the user through a dialog shown on the parent form's thread. It then either starts the
 * update or marks the update as rejected.
 */
using System;

namespace StatusJ5000
{
    using VelveRa;

    public static class Updates
    {
        public static bool CheckUpdates(bool fShuttingDown, out bool fUpdateAvailable, out bool fUpdateRejected, System.Windows.Forms.Form parentForm, bool checkForAlphaUpdates)
        {
            bool fSuccess = false;

            fUpdateAvailable = false;
            fUpdateRejected = false;

            // The alpha source is consulted only when the caller asks for it. If it reports an
            // update, the beta and regular sources are skipped.
            if (checkForAlphaUpdates)
                fSuccess = CheckUpdate("http://autoupdate.vendor.example/J5000/Release/J5000Update.xml", fShuttingDown, out fUpdateAvailable, out fUpdateRejected, parentForm);
            
            if (Properties.Settings.Default.BetaUpdates && !fUpdateAvailable)
            {
                // The success flag and both out values are overwritten by each later check, so the
                // result reflects only the last source actually checked.
                fSuccess = CheckUpdate(Properties.Settings.Default.SWFWUpdateLocationBeta, fShuttingDown, out fUpdateAvailable, out fUpdateRejected, parentForm);
            }

            if (!fUpdateAvailable)
                fSuccess = CheckUpdate(Properties.Settings.Default.SWFWUpdateLocation, fShuttingDown, out fUpdateAvailable, out fUpdateRejected, parentForm);

            return fSuccess;
        }

        public static bool CheckUpdate(string updateLink, bool fShuttingDown, out bool fUpdateAvailable, out bool fUpdateRejected, System.Windows.Forms.Form parentForm)
        {
           
            TracerST tr = TracerST.Instance;
          
            LX2000 lx2000 = LX2000.Instance;

            ClassUpdaterST myUpdater = ClassUpdaterST.Instance;
            StringHandlerST myString = StringHandlerST.Instance;
            StatusJ5000.Properties.Settings settings = StatusJ5000.Properties.Settings.Default;

            bool fSuccess = true;
            // If the first try block throws before any assignment, this empty string is what the
            // updater receives.
            string cmdLine = "";

            fUpdateAvailable = false;
            fUpdateRejected = false;

            try
            {
                // Get the printer driver version for the driver in use
                string printerDriverVer = VelveRa.PrintHelper.GetPrinterDriverVersion(settings.PrinterDriverDLL);       
                // Makes up to three attempts with no delay between them. If every attempt sees the
                // printer offline, the command line keeps only the driver version.
                for (int retries = 3; retries > 0; retries--)
                {
                    PrinterState currentState = lx2000.GetState(lx2000.PrinterName);
                    // An empty status string is treated the same as an offline printer.
                    if (currentState == PrinterState.Offline || lx2000.TorlafenStatusString.Length == 0)
                    {
                        tr.LogMsg("CheckUpdate printer offline");
                        cmdLine = string.Format("-printerdriverver{0} ", printerDriverVer);
                    }
                    else
                    {
                        bool fEthernet = lx2000.EthernetConnected;

                        // Takes 12 characters starting at index 13, so the version string must be
                        // at least 25 characters long. A shorter string throws, which the catch
                        // below turns into a false success flag.
                        string hpVer = lx2000.HpFwVersion.Substring(13, 12);
                        string fwDate = new string(lx2000.TorlafenStatus.VersionDate).Substring(0,4);

                        tr.LogMsg(string.Format("PrinterName: {0} Ethernet: {1} IP: {2}", lx2000.PrinterName, fEthernet, lx2000.IP_Address));

                        // Values follow their flags with no separator, for example -fwver2023
                        // -ethernetTrue; only the printer name is quoted.
                        cmdLine = string.Format("-fwprinter\"{0}\" -mainfwver{1} -fwver{2} -pgaver{3} -printerdriverver{4} -ethernet{5}",
                                            lx2000.PrinterName,
                                            hpVer,
                                            fwDate,
                                            lx2000.TorlafenStatus.VersionPGA,
                                            printerDriverVer,
                                            fEthernet);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                tr.LogException(e, false);
                fSuccess = false;                
            }

            try
            {
                // Check for Updates
                tr.LogMsg("Check for Updates");

                bool fMandatory = false;
                // This call's result replaces any false set by the catch above. The same updater
                // path and product version are passed to StartUpdate later.
                fSuccess = myUpdater.IsUpdateAvailable(cmdLine, System.Windows.Forms.Application.StartupPath + "\\SWFWUpdater\\SWFWUpdater.exe", System.Windows.Forms.Application.ProductVersion, updateLink, out fUpdateAvailable, out fMandatory);

                if (fSuccess && fUpdateAvailable)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;

                    string msg = myString.Get("UpdateAvailMsgWithRestart");
                    // The lambda writes into the captured result variable. Control.Invoke runs it
                    // synchronously, so result already holds the user's choice when Invoke
                    // returns.
                    Action showMessage = () =>
                    {
                        FormMessageBox f = new FormMessageBox(msg,
                            myString.Get("UpdateAvailCheckTitle"),
                            myString.Get("Yes"), System.Windows.Forms.DialogResult.Yes,
                            myString.Get("No"), System.Windows.Forms.DialogResult.No);
                        result = f.ShowDialog(parentForm);
                    };
                  
                    // Running the dialog on the form's UI thread lets CheckUpdate be called from a
                    // background thread.
                    parentForm.Invoke(showMessage);

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        string executablePath = "";
                        // While shutting down, an empty executable path is passed to StartUpdate;
                        // otherwise the running program's path is passed.
                        if (!fShuttingDown)
                            executablePath = System.Windows.Forms.Application.ExecutablePath;
                        // A failed start is reported as a rejection, the same as the user
                        // answering No.
                        if (!myUpdater.StartUpdate(cmdLine, System.Windows.Forms.Application.StartupPath + "\\SWFWUpdater\\SWFWUpdater.exe", System.Windows.Forms.Application.ProductVersion, updateLink, executablePath))
                            fUpdateRejected = true;
                    }
                    else
                    {
                        tr.LogMsg("User chose to NOT update at this time");
                        fUpdateRejected = true;
                    }
                }
            }
            catch (Exception e)
            {
                tr.LogException(e, true);
                fSuccess = false;
            }

            return fSuccess;

        }
    }
}
