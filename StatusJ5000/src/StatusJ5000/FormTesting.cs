/*
 * A test panel for one printer, chosen by name, that reads its state through the shared _lx2000
 * object and shows printer status, ink levels and brands, firmware versions and status record
 * fields. Other buttons pass a typed command or a chosen file to _lx2000. The lower send button
 * finds the printer's port through WMI to pick USB or TCP, then holds the buttons for three
 * minutes after a .ful file. The beta checkbox saves its state to the application settings, and
 * the update check invokes CloseApp when an accepted update is pending. _lx2000 is assigned only
 * in the Load handler, so the handlers that use it rely on Load having run first.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using VelveRa;

using StatusJ5000.Properties;

namespace StatusJ5000
{
    public partial class FormTesting : Form
    {
        /// <summary>
        /// Null until FormTesting_Load assigns the shared instance; the constructor does not set
        /// it.
        /// </summary>
        LX2000 _lx2000;
        String _printerName;
        TracerST _trace;
        Settings _appSettings;
        /// <summary>
        /// Invoked by the update check when an accepted update is pending, so it must be assigned
        /// before that path can be reached.
        /// </summary>
        public CloseApplication CloseApp;
        /// <summary>
        /// Only stores the printer name and grabs the tracer and settings objects; the printer is
        /// not queried until Load.
        /// </summary>
        public FormTesting(String printerName)
        {
            InitializeComponent();
            _printerName = printerName;
            _trace = TracerST.Instance;
            _appSettings = Settings.Default;
        }

        void FormTesting_Load(object sender, EventArgs e)
        {
            // Setting Checked here raises CheckedChanged, which writes the same value back to the
            // settings and saves them.
            if (_appSettings.BetaUpdates) checkBoxXBetaUpdates.Checked = true;
            this.Text = Settings.Default.DriverName;
            Cursor.Current = Cursors.WaitCursor;
            _lx2000 = LX2000.Instance;
            // Refreshes _lx2000 so that IP_Address is current; the address is added to the title
            // only when it contains "http:".
            _lx2000.GetState(_printerName);
            if (_lx2000.IP_Address.Contains(@"http:")) this.Text += "  -  " + _lx2000.IP_Address;
            // Runs buttonX_get_Click, which calls GetState a second time and fills in every status
            // label.
            buttonX_getStatus.PerformClick();
            labelXAppVersionNumber.Text = Application.ProductVersion;
        }


        private void buttonX_get_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            buttonX_getStatus.Enabled = false;
            _lx2000.GetState(_printerName);
            labelX_printerStatus.Text = _lx2000.PrinterStatus;
            String result = _lx2000.TorlafenStatusString;
            // A status string of 80 characters or fewer counts as no reply. For example, a
            // 40-character string blanks the text box and sets the three status labels to "-".
            if (result.Length > 80)
            {
                textBoxX_torlafenStatus.Text = result;

                TorlafenStatus status = _lx2000.TorlafenStatus;
                // VersionDate and ChecksumFW are char arrays, so they are turned into strings
                // before formatting, e.g. "date (checksum) (PGA)".
                labelX_torlafenFirmwareVersion.Text = String.Format("{0} ({1}) ({2})", new string(status.VersionDate), new string(status.ChecksumFW), status.VersionPGA);
                labelX_torlafenRecordNum.Text = status.RecordNumber.ToString();
                labelX_torlafenSystemStatus.Text = status.SystemStatus.ToString();
            }
            else
            {
                textBoxX_torlafenStatus.Text = " ";
                labelX_torlafenFirmwareVersion.Text = "-";
                labelX_torlafenRecordNum.Text = "-";
                labelX_torlafenSystemStatus.Text = "-";
            }

            labelX_FwVer.Text = _lx2000.HpFwVersion;

            Cartridge c = _lx2000.CartridgeStatus;
            // One value per ink colour in C, M, Y, K order. Levels of 50, 40, 30 and 20 read "C=50
            // M=40 Y=30 K=20"; the brand line below uses the same layout.
            labelX_inkRemaining.Text = String.Format("C={0} M={1} Y={2} K={3}", c.InkLevelCyan, c.InkLevelMagenta, c.InkLevelYellow, c.InkLevelBlack);
            labelX_inkBrand.Text = String.Format("C={0} M={1} Y={2} K={3}", c.BrandCyan, c.BrandMagenta, c.BrandYellow, c.BrandBlack);
            buttonX_getStatus.Enabled = true;
            Cursor.Current = Cursors.Default;
        }



        private void buttonX_browseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgFileSelect = new OpenFileDialog();
            DialogResult result = dlgFileSelect.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.textBoxX_fileToSend.Text = dlgFileSelect.FileName;
            }
        }

        private void buttonX_sendFile_Click(object sender, EventArgs e)
        {
            // Passes the box text as it stands, with no existence check here.
            _lx2000.SendFile(this.textBoxX_fileToSend.Text);
        }

        private void buttonX_sendCommand_Click(object sender, EventArgs e)
        {
            _lx2000.SendCommand(this.textBoxX_commandToSend.Text);
        }

        private void textBoxX_fileToSend_DragDrop(object sender, DragEventArgs e)
        {
            // Dropping several files puts one path per line, so Text then holds all of them joined
            // by line breaks.
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            this.textBoxX_fileToSend.Lines = files;
        }

        private void textBoxX_fileToSend_DragEnter(object sender, DragEventArgs e)
        {
            // Without the Copy effect the drop is refused and DragDrop never fires.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void buttonX_browseFileHP_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgFileSelect = new OpenFileDialog();
            DialogResult result = dlgFileSelect.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.textBoxX_fileToSendHP.Text = dlgFileSelect.FileName;
            }
        }

        private void textBoxX_fileToSendHP_DragDrop(object sender, DragEventArgs e)
        {
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            this.textBoxX_fileToSendHP.Lines = files;
        }


        private void textBoxX_fileToSendHP_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Declared async void so the three-minute await below leaves the message loop running
        /// instead of freezing the window.
        /// </summary>
        private async void buttonX_sendFileHP_Click(object sender, EventArgs e)
        {
            // A missing file does nothing at all, and no message is shown.
            if (File.Exists(this.textBoxX_fileToSendHP.Text))
            {
                Boolean fSent = false;
                Boolean fFirmwareUpdate = false;
                Boolean fWifi = false;

                // Read before the send so the TCP path can be skipped for Wi-Fi connections.
                if (_lx2000.WifiConnected)
                    fWifi = true;
                // if filename ends with .ful then use longer timeout
                if (this.textBoxX_fileToSendHP.Text.EndsWith(".ful"))
                {
                    fFirmwareUpdate = true;
                    MessageBox.Show("The firmware update will take approximately 3 minutes");
                }
                String port = "";
                String printerName = "";
                ManagementObjectSearcher searcher = new
                ManagementObjectSearcher("Select Name, PortName from Win32_Printer");
                // Matches the exact WMI printer name against _lx2000.PrinterName, and the last
                // match wins. If nothing matches, port stays empty and fSent stays false.
                foreach (ManagementObject printer in searcher.Get())
                {
                    if ((String)printer.GetPropertyValue("Name") == _lx2000.PrinterName)
                    {
                        printerName = (String)printer.GetPropertyValue("Name");
                        port = (String)printer.GetPropertyValue("PortName");
                        _trace.LogMsg(String.Format(@"PrinterName: {0} PortName: {1}", printerName, port));
                    }
                }
                searcher.Dispose();
                if (!String.IsNullOrEmpty(port))
                {
                    // Any port name containing "USB" goes to SendFileDirectUSB. Other ports use
                    // TCP, but only when the printer is not on Wi-Fi.
                    if (port.Contains(@"USB"))
                        fSent = _lx2000.SendFileDirectUSB(this.textBoxX_fileToSendHP.Text);
                    else
                        if (!fWifi) // make sure over USB or TCP and TCP is not setup for Wifi
                        fSent = _lx2000.SendFileDirectTCP(this.textBoxX_fileToSendHP.Text);
                }

                if (fSent)
                {
                    if (fFirmwareUpdate)
                    {
                        EnableButtons(false);
                        UseWaitCursor = true;
                        // 180000 ms is 180 s, the three minutes promised in the earlier message.
                        // The six send and browse buttons stay disabled for that whole time.
                        await Task.Delay(180000); // don't do anything while the firmware's being updated
                        UseWaitCursor = false;
                        EnableButtons(true);
                    }
                    MessageBox.Show(@"Firmware update completed");
                    // Re-reads the printer state so the firmware labels show the result.
                    buttonX_getStatus.PerformClick();
                }
                else
                    if (fWifi)
                {
                    // Reached when nothing was sent and Wi-Fi was set, which covers a non-USB port
                    // whose TCP send was skipped.
                    _trace.LogMsg(@"Printer connected via Wifi. Firmware update not sent.");
                    MessageBox.Show("Connect the printer to Ethernet or USB to complete the firmware update!\rWifi is not supported for firmware updates.");
                }
                else
                    MessageBox.Show(@"Failed to send!");

            }
        }

        /// <summary>
        /// Toggles the six file, command and status buttons together; the update button, the Align
        /// button and the checkbox are left alone.
        /// </summary>
        void EnableButtons(Boolean fEnable)
        {
            buttonX_browseFile.Enabled = fEnable;
            buttonX_browseFileHP.Enabled = fEnable;
            buttonX_getStatus.Enabled = fEnable;
            buttonX_sendCommand.Enabled = fEnable;
            buttonX_sendFile.Enabled = fEnable;
            buttonX_sendFileHP.Enabled = fEnable;
        }


        private void buttonXResetTest_Click(object sender, EventArgs e)
        {
            _lx2000.AlignPrinter();
        }

        void checkBoxXBetaUpdates_CheckedChanged(object sender, EventArgs e)
        {
            // Each change of the box is saved at once, so the setting survives restarts.
            if (checkBoxXBetaUpdates.Checked)
            {
                _appSettings.BetaUpdates = true;
                _appSettings.Save();
            }
            else
            {
                _appSettings.BetaUpdates = false;
                _appSettings.Save();
            }
        }

        private void buttonXCheckUpdates_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The update check runs only when GetState reports Connected; otherwise it is just
            // logged.
            if (_lx2000.GetState(_printerName) == PrinterState.Connected)
            {
                Boolean fUpdateAvailable;
                Boolean fUpdateRejected;
                // The last-check time is saved and the out flags acted on only when CheckUpdates
                // returns true.
                if (Updates.CheckUpdates(false, out fUpdateAvailable, out fUpdateRejected, this, false))
                {
                    _appSettings.LastUpdateCheck = System.DateTime.Now;
                    _appSettings.Save();
                    if ((fUpdateAvailable) && (!fUpdateRejected))
                    {
                        _trace.LogMsg(@"Updates to start - shutdown now.");
                        // The return skips the cursor reset, since the application is closing.
                        CloseApp();
                        return;
                    }
                    else if (!fUpdateAvailable)
                    {
                        // Shown only when no update exists; an available but rejected update gives
                        // no message.
                        FormMessageBox mbox = new FormMessageBox("Everything is up to date.", "Updates", "OK", DialogResult.OK);
                        mbox.ShowDialog();
                    }
                }
            }
            else
            {
                // The user sees nothing here; only the trace log records the skipped check.
                _trace.LogMsg(@"J5000 maybe offline. Did not check for updates.");
            }
            Cursor.Current = Cursors.Default;
        }
    }

}
