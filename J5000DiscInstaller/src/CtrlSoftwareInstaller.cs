/*
 * Runs a third-party installer from a wizard page and reports when it has finished. The host sets
 * the application name, installer path, command line and a process name, then drives the page
 * through HandlerArrow. HandlerArrow starts a BackgroundWorker, which either runs an .msi file
 * through msiexec or launches another program and watches a named process appear and then go away.
 * The completion handler turns the worker's result into a state. UpdateUIForState redraws the
 * labels for that state and tells the host, through the ArrowEnabler delegate, whether to enable
 * arrow 1.
 */
namespace J5000DiscInstaller
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using J5000DiscInstaller.Properties;
    using System.Management;
    using VelveRa;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using StringHandler = StatusJ5000.StringHandlerST;

    public class CtrlSoftwareInstaller : UserControl
    {
        /// <summary>
        /// Must be set before any state change reaches 1 or 2 and before the install can fail,
        /// since those paths invoke it without a null check.
        /// </summary>
        public ArrowEnabler MyArrowEnabler;
        /// <summary>
        /// Must be set before the control loads, because the Load handler already looks up strings
        /// through it.
        /// </summary>
        public StringHandler MyStringHandler;
        /// <summary>
        /// Page state: 0 ready to install, 1 installing, 2 installed, 3 download panel only; any
        /// other value hides everything and leaves the texts unchanged.
        /// </summary>
        private int _nState;
        private string _application;

        private string _installerPath;
        /// <summary>
        /// Process name whose running-instance count decides when a non-msi install has started and
        /// finished.
        /// </summary>
        private string _waitFor;
        private string _commandLine;

        private readonly TracerST _trace;
        private ReflectionLabel reflectionLabel1;
        private LabelX labelXMsg;
        private ProgressBarX progressBarXWait;
        private BackgroundWorker backgroundWorkerInstall;
        private readonly System.ComponentModel.IContainer components = null;
        private PictureBox SyranexWorkstationDownloadLogo;
        private LinkLabel SyranexWorkstationDownloadLink;
        private LabelX SyranexWorkstationDownloadIntro;
        private LabelX SyranexWorkstationDownloadHere;
        private LabelX SyranexWorkstationDownloadRequirements;

        /// <summary>
        /// nArrow 1 is the only arrow this control toggles; fEnable true enables it.
        /// </summary>
        public delegate void ArrowEnabler(int nArrow, bool fEnable);

        public CtrlSoftwareInstaller()
        {
            this.InitializeComponent();
            this._nState = 0;
            this._trace = TracerST.Instance;
        }

        /// <summary>
        /// Argument order differs from InstallerParam's constructor; the values are only read when
        /// HandlerArrow starts an install, so calling this later has no effect on a running worker.
        /// </summary>
        public void SetApplication(string sApp, string sCmdLine, string sWaitForIn, string sInst)
        {
            this._application = sApp;
            this._installerPath = sInst;
            this._commandLine = sCmdLine;
            this._waitFor = sWaitForIn;
        }

        /// <summary>
        /// Lets the host pick state 3 to show the download panel instead of an installer.
        /// </summary>
        public void SetState(int nStateIn)
        {
            this._nState = nStateIn;
            this.UpdateUIForState();
        }

        /// <summary>
        /// Returns whether the arrow press was consumed here. Arrow 0 is consumed in every state
        /// but 0. Arrow 1 starts the install from state 0, drops back to 0 from state 1, and is not
        /// consumed in state 2, 3 or any other value.
        /// </summary>
        public bool HandlerArrow(int nArrow)
        {
            switch (nArrow)
            {
                case 0:
                    {
                        if (this._nState == 0)
                            return false;

                        return true;
                    }

                case 1:
                    switch (this._nState)
                    {
                        case 0:        // Idle - INSTALL NOW
                            {
                                // State and UI change before the worker starts, so arrow 1 is
                                // already disabled while the installer runs.
                                this._nState = 1;
                                this.UpdateUIForState();
                                // Fields are copied into one object because RunWorkerAsync takes a
                                // single argument and the worker thread should not read the
                                // control's fields.
                                InstallerParam param = new InstallerParam(this._installerPath, this._commandLine, this._waitFor);
                                this.backgroundWorkerInstall.RunWorkerAsync(param);
                                return true;
                            }

                        case 1:     // Busy waiting for install.
                            this._nState = 0;
                            this.UpdateUIForState();
                            return true;

                        case 2:     // Success
                            this.UpdateUIForState();
                            return false;
                    }
                    break;
            }
            return false;
        }

        private void CtrlSoftwareInstaller_Load(object sender, EventArgs e)
        {
            this.UpdateUIForState();
        }


        /// <summary>
        /// Every optional control is hidden first, so each state only has to show its own controls.
        /// </summary>
        public void UpdateUIForState()
        {
            // many of the controls are invisible unless needed
            this.SyranexWorkstationDownloadHere.Visible = false;
            this.SyranexWorkstationDownloadIntro.Visible = false;
            this.SyranexWorkstationDownloadLink.Visible = false;
            this.SyranexWorkstationDownloadRequirements.Visible = false;
            this.SyranexWorkstationDownloadLogo.Visible = false;
            labelXMsg.Visible = false;

            if (this._nState == 0)
            {
                // %APP% in the localized texts is replaced by the application name, for example
                // "Install %APP%" becomes "Install Viewer".
                this.reflectionLabel1.Text = this.MyStringHandler.Get("cSWInstallTitle").Replace("%APP%", this._application);
                this.labelXMsg.Text = this.MyStringHandler.Get("cSWInstallMsg").Replace("%APP%", this._application);
                this.labelXMsg.Visible = true;

                this.progressBarXWait.Visible = false;
            }
            else if (this._nState == 1)
            {
                this.reflectionLabel1.Text = this.MyStringHandler.Get("cSWInstallTitle").Replace("%APP%", this._application);

                this.MyArrowEnabler(1, false);

                this.labelXMsg.Visible = true;
                this.labelXMsg.Text = this.MyStringHandler.Get("cWaiting");

                this.progressBarXWait.Visible = true;

            }
            else if (this._nState == 2)
            {
                this.reflectionLabel1.Text = this.MyStringHandler.Get("cSWInstallTitle").Replace("%APP%", this._application);

                this.MyArrowEnabler(1, true);

                this.labelXMsg.Visible = true;
                this.labelXMsg.Text = this._application + " " + this.MyStringHandler.Get("cInstallComplete");

                this.progressBarXWait.Visible = false;
            }
            else if (this._nState == 3)
            {
                this.reflectionLabel1.Text = this.MyStringHandler.Get("mainInstallBW");

                this.SyranexWorkstationDownloadHere.Visible = true;
                this.SyranexWorkstationDownloadIntro.Visible = true;
                this.SyranexWorkstationDownloadLink.Visible = true;
                this.SyranexWorkstationDownloadRequirements.Visible = true;
                this.SyranexWorkstationDownloadLogo.Visible = true;
                labelXMsg.Visible = true;

                // The message label is shown but emptied, so no text from an earlier state remains
                // on the download panel.
                labelXMsg.Text = String.Empty;
                SyranexWorkstationDownloadHere.Text = this.MyStringHandler.Get("SyranexWorkstationDownloadHere");
                SyranexWorkstationDownloadIntro.Text = this.MyStringHandler.Get("SyranexWorkstationDownloadIntro");
                SyranexWorkstationDownloadLink.Text = this.MyStringHandler.Get("SyranexWorkstationDownloadLink");
                SyranexWorkstationDownloadRequirements.Text = this.MyStringHandler.Get("SyranexWorkstationDownloadRequirements");
            }
        }

        /// <summary>
        /// Runs on a worker thread. e.Result is set to true only when the installer is seen to
        /// finish in time; any exception or timeout leaves it null or false, and the completion
        /// handler treats that as a failure.
        /// </summary>
        private void backgroundWorkerInstall_DoWork(object sender, DoWorkEventArgs e)
        {
            InstallerParam param = e.Argument as InstallerParam;
            if (param != null)
            {
                FileInfo fi = new FileInfo(param.InstallerPath);
                // The match is case-insensitive and checks for "msi" anywhere in the extension, so
                // ".MSI" takes this path.
                if (fi.Extension.ToLower().Contains("msi"))
                {
                    // The runas verb asks the shell to start msiexec elevated.
                    ProcessStartInfo info = new ProcessStartInfo
                    {
                        FileName = "msiexec.exe",
                        Arguments = "/i \"" + fi.FullName + "\" " + param.CmdLine,
                        Verb = "runas"
                    };

                    try
                    {
                        this._trace.LogMsg("Calling process:  " + info.FileName + " " + info.Arguments);
                        using (Process p = Process.Start(info))
                        {
                            // Waits at most 600000 ms, ten minutes; the result is false if msiexec
                            // is still running then.
                            e.Result = p.WaitForExit(600000);
                        }
                    }
                    catch (Exception exc)
                    {
                        this._trace.LogException(exc, false);
                    }
                }
                else
                {
                    // Instances already running are counted first, so the waits below react to a
                    // change in the count. For example, with 1 already running, seeing 2 means
                    // started, and falling back to 1 means done.
                    int nCurrent = CheckForProcessByName(param.InstallerWaitFor);
                    this._trace.LogMsg("Calling Install Process:  " + param.InstallerPath + "  " + param.CmdLine);
                    try
                    {
                        Process.Start(param.InstallerPath, param.CmdLine);
                    }
                    catch (Exception exc)
                    {
                        this._trace.LogException(exc, true);
                        // Leaves the worker at once, skipping the closing pause, with no result,
                        // which the completion handler reports as a failure.
                        return;
                    }

                    this._trace.LogMsg("Wait for " + param.InstallerWaitFor + " to start...");

                    DateTime dtStart = DateTime.Now;
                    bool bStarted = false;

                    // Polls every 250 ms for up to one minute for a new instance of the waited-for
                    // process.
                    while (true)
                    {
                        int nNew = CheckForProcessByName(param.InstallerWaitFor);
                        if (nNew > nCurrent)
                        {
                            bStarted = true;
                            this._trace.LogMsg(param.InstallerWaitFor + " started.  Continue");
                            break;
                        }
                        Thread.Sleep(250);

                        double dblDiff = (DateTime.Now - dtStart).TotalMinutes;
                        if (dblDiff > 1)        // give process 1 minute to start
                        {
                            this._trace.LogMsg("Timed out waiting for " + param.InstallerWaitFor + " to start");
                            break;
                        }
                    }

                    if (bStarted == true)
                    {
                        this._trace.LogMsg("Wait for " + param.InstallerWaitFor + " to finish...");

                        dtStart = DateTime.Now;
                        // Polls once a second for up to five minutes until the count drops back to
                        // the baseline or below.
                        while (true)
                        {
                            int nNew = CheckForProcessByName(param.InstallerWaitFor);
                            if (nNew <= nCurrent)
                            {
                                this._trace.LogMsg(param.InstallerWaitFor + " completed.  Continue");
                                e.Result = true;
                                break;
                            }
                            Thread.Sleep(1000);

                            const int nTimeoutMax = 5;
                            double dblDiff = (DateTime.Now - dtStart).TotalMinutes;
                            if (dblDiff > nTimeoutMax)        // give process 5 minutes to complete
                            {
                                this._trace.LogMsg("Timed out waiting for " + param.InstallerWaitFor + " to finish");
                                break;
                            }
                        }
                    }

                }
            }
            // Every path except the failed launch pauses two seconds before the completion handler
            // runs.
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Counts running processes whose WMI Name equals the given name, ignoring case. The whole
        /// name must match, not a prefix.
        /// </summary>
        public static int CheckForProcessByName(string processName)
        {
            using (ManagementClass mgmtClass = new ManagementClass("Win32_Process"))
            using (ManagementObjectCollection processes = mgmtClass.GetInstances())
            {
                int nCount = (from ManagementObject mo in processes
                              where mo["Name"].ToString().ToLower() == processName.ToLower()
                              select mo).Count();

                return nCount;
            }
        }

        /// <summary>
        /// Raised on the thread that started the worker, so controls can be updated here directly.
        /// </summary>
        private void backgroundWorkerInstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this._trace.LogException(e.Error, false);
            }
            // Installed only when the installer ran to its end; else the page offers to install again
            bool fInstalled = e.Error == null && Equals(e.Result, true);
            this._nState = fInstalled ? 2 : 0;
            this.UpdateUIForState();
            if (!fInstalled)
            {
                // State 0 redraws without touching the arrow, so arrow 1, disabled during state 1,
                // is enabled again here so the user can retry.
                this.MyArrowEnabler(1, true);
                // Set after UpdateUIForState, so it replaces the ready message that state 0 just
                // wrote.
                this.labelXMsg.Text = this.MyStringHandler.Get("cInstallFailed").Replace("%APP%", this._application);
            }
        }

        /// <summary>
        /// Opens the fixed web address through the shell's default handler.
        /// </summary>
        private void SyranexWorkstationDownloadLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://workstation.example/");

        }

        /// <summary>
        /// Releases the designer container if one exists before the base control disposes its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the worker's DoWork and RunWorkerCompleted handlers and the
        /// Load handler. The download logo and the progress bar share the same area;
        /// UpdateUIForState never shows both at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.reflectionLabel1 = new DevComponents.DotNetBar.Controls.ReflectionLabel();
            this.labelXMsg = new DevComponents.DotNetBar.LabelX();
            this.progressBarXWait = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.backgroundWorkerInstall = new System.ComponentModel.BackgroundWorker();
            this.SyranexWorkstationDownloadLogo = new System.Windows.Forms.PictureBox();
            this.SyranexWorkstationDownloadLink = new System.Windows.Forms.LinkLabel();
            this.SyranexWorkstationDownloadIntro = new DevComponents.DotNetBar.LabelX();
            this.SyranexWorkstationDownloadHere = new DevComponents.DotNetBar.LabelX();
            this.SyranexWorkstationDownloadRequirements = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.SyranexWorkstationDownloadLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // reflectionLabel1
            // 
            // 
            // 
            // 
            this.reflectionLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.reflectionLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reflectionLabel1.Location = new System.Drawing.Point(25, 13);
            this.reflectionLabel1.Name = "reflectionLabel1";
            this.reflectionLabel1.ReflectionEnabled = false;
            this.reflectionLabel1.Size = new System.Drawing.Size(548, 34);
            this.reflectionLabel1.TabIndex = 0;
            this.reflectionLabel1.Text = "Install ";
            // 
            // labelXMsg
            // 
            // 
            // 
            // 
            this.labelXMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXMsg.Location = new System.Drawing.Point(25, 53);
            this.labelXMsg.Name = "labelXMsg";
            this.labelXMsg.Size = new System.Drawing.Size(548, 33);
            this.labelXMsg.TabIndex = 1;
            this.labelXMsg.Text = "labelX1";
            this.labelXMsg.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXMsg.WordWrap = true;
            // 
            // progressBarXWait
            // 
            // 
            // 
            // 
            this.progressBarXWait.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarXWait.Location = new System.Drawing.Point(67, 154);
            this.progressBarXWait.Name = "progressBarXWait";
            this.progressBarXWait.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBarXWait.Size = new System.Drawing.Size(454, 40);
            this.progressBarXWait.TabIndex = 2;
            // 
            // backgroundWorkerInstall
            // 
            this.backgroundWorkerInstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerInstall_DoWork);
            this.backgroundWorkerInstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerInstall_RunWorkerCompleted);
            // 
            // SyranexWorkstationDownloadLogo
            // 
            this.SyranexWorkstationDownloadLogo.Image = global::J5000DiscInstaller.Properties.Resources.syranex_icon;
            this.SyranexWorkstationDownloadLogo.Location = new System.Drawing.Point(83, 152);
            this.SyranexWorkstationDownloadLogo.Name = "SyranexWorkstationDownloadLogo";
            this.SyranexWorkstationDownloadLogo.Size = new System.Drawing.Size(153, 137);
            this.SyranexWorkstationDownloadLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.SyranexWorkstationDownloadLogo.TabIndex = 17;
            this.SyranexWorkstationDownloadLogo.TabStop = false;
            // 
            // SyranexWorkstationDownloadLink
            // 
            this.SyranexWorkstationDownloadLink.AutoSize = true;
            this.SyranexWorkstationDownloadLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationDownloadLink.Location = new System.Drawing.Point(242, 226);
            this.SyranexWorkstationDownloadLink.Name = "SyranexWorkstationDownloadLink";
            this.SyranexWorkstationDownloadLink.Size = new System.Drawing.Size(80, 20);
            this.SyranexWorkstationDownloadLink.TabIndex = 19;
            this.SyranexWorkstationDownloadLink.TabStop = true;
            this.SyranexWorkstationDownloadLink.Text = "linkLabel1";
            this.SyranexWorkstationDownloadLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SyranexWorkstationDownloadLink_LinkClicked);
            // 
            // SyranexWorkstationDownloadIntro
            // 
            // 
            // 
            // 
            this.SyranexWorkstationDownloadIntro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SyranexWorkstationDownloadIntro.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationDownloadIntro.Location = new System.Drawing.Point(67, 71);
            this.SyranexWorkstationDownloadIntro.Name = "SyranexWorkstationDownloadIntro";
            this.SyranexWorkstationDownloadIntro.Size = new System.Drawing.Size(454, 56);
            this.SyranexWorkstationDownloadIntro.TabIndex = 23;
            this.SyranexWorkstationDownloadIntro.Text = "SyranexWorkstationDownloadIntro";
            this.SyranexWorkstationDownloadIntro.WordWrap = true;
            // 
            // SyranexWorkstationDownloadHere
            // 
            // 
            // 
            // 
            this.SyranexWorkstationDownloadHere.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SyranexWorkstationDownloadHere.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationDownloadHere.Location = new System.Drawing.Point(242, 179);
            this.SyranexWorkstationDownloadHere.Name = "SyranexWorkstationDownloadHere";
            this.SyranexWorkstationDownloadHere.Size = new System.Drawing.Size(331, 31);
            this.SyranexWorkstationDownloadHere.TabIndex = 24;
            this.SyranexWorkstationDownloadHere.Text = "SyranexWorkstationDownloadHere";
            // 
            // SyranexWorkstationDownloadRequirements
            // 
            // 
            // 
            // 
            this.SyranexWorkstationDownloadRequirements.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SyranexWorkstationDownloadRequirements.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationDownloadRequirements.Location = new System.Drawing.Point(67, 307);
            this.SyranexWorkstationDownloadRequirements.Name = "SyranexWorkstationDownloadRequirements";
            this.SyranexWorkstationDownloadRequirements.Size = new System.Drawing.Size(438, 110);
            this.SyranexWorkstationDownloadRequirements.TabIndex = 25;
            this.SyranexWorkstationDownloadRequirements.Text = "SyranexWorkstationDownloadRequirements";
            this.SyranexWorkstationDownloadRequirements.WordWrap = true;
            // 
            // CtrlSoftwareInstaller
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.SyranexWorkstationDownloadRequirements);
            this.Controls.Add(this.SyranexWorkstationDownloadHere);
            this.Controls.Add(this.SyranexWorkstationDownloadIntro);
            this.Controls.Add(this.SyranexWorkstationDownloadLink);
            this.Controls.Add(this.SyranexWorkstationDownloadLogo);
            this.Controls.Add(this.progressBarXWait);
            this.Controls.Add(this.labelXMsg);
            this.Controls.Add(this.reflectionLabel1);
            this.Name = "CtrlSoftwareInstaller";
            this.Size = new System.Drawing.Size(621, 453);
            this.Load += new System.EventHandler(this.CtrlSoftwareInstaller_Load);
            ((System.ComponentModel.ISupportInitialize)(this.SyranexWorkstationDownloadLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Bundles the values one install run needs so they can pass through RunWorkerAsync as one
    /// argument.
    /// </summary>
    public class InstallerParam
    {
        public string InstallerPath;
        public string InstallerWaitFor;
        public string CmdLine;

        /// <summary>
        /// Takes the path, then the command line, then the process name to wait for.
        /// </summary>
        public InstallerParam(string path, string cmdLineIn, string waitFor)
        {
            this.InstallerPath = path;
            this.CmdLine = cmdLineIn;
            this.InstallerWaitFor = waitFor;
        }
    }
}
