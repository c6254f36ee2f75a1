/*
 * A wizard-page user control that looks up a printer's serial number and then shows registration
 * details. On load it shows a marquee progress bar and starts a background worker. The worker
 * finds the first printer for the configured driver, queries its status with retries and reads a
 * 32-bit serial number from the status bytes. When the worker finishes, the page moves from step 0
 * to step 1, shows the message, link, image and serial number, and enables arrows 0 and 1 through
 * MyArrowEnabler. Load and the completion handler use MyString and MyArrowEnabler directly, so the
 * host has to assign both before the control is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using J5000DiscInstaller.Properties;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Diagnostics;
using System.Management;
using VelveRa;
using StringHandler = StatusJ5000.StringHandlerST;

namespace J5000DiscInstaller
{
    public class CtrlRegistration : UserControl
    {
        public CtrlRegistration()
        {
            InitializeComponent();
            _trace = VelveRa.TracerST.Instance;
            _lx2000 = VelveRa.LX2000.Instance;

        }

        private readonly Settings _appSettings = Settings.Default;
        /// <summary>
        /// Step 0 is the waiting state while the worker runs; step 1 is set once the worker
        /// completes.
        /// </summary>
        private int _currentStep;
        public StringHandler MyString;
        private readonly string[] _months = {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};
        private bool _fRegistrationSent;
        /// <summary>
        /// Zero means no serial number was read. The worker thread writes it, and the completion
        /// handler reads it on the UI thread after the worker has ended.
        /// </summary>
        private uint _serialNum = 0;

        public delegate void ArrowEnabler(int nArrow, bool fEnable);

        public ArrowEnabler MyArrowEnabler;
        private readonly VelveRa.TracerST _trace;
        private VelveRa.LX2000 _lx2000;

        private IContainer components = null;
        private BackgroundWorker backgroundWorker_getSerialNum;
        private ReflectionLabel reflectionLabelTitle;
        private ProgressBarX progressBarX1;
        private PictureBox SyranexWorkstationRegistrationImage;
        private LinkLabel SyranexWorkstationRegistrationLink;
        private LabelX SyranexWorkstationRegistrationMessage;
        private LabelX labelX_SerialNumber;
        private LabelX SyranexPrinterSerialNumber;

        private void CtrlRegistration_Load(object sender, EventArgs e)
        {
            // Resetting here makes every Load start over from the waiting state with no serial
            // number.
            _currentStep = 0;
            _fRegistrationSent = false;
            SyranexWorkstationRegistrationLink.Text = "http://www.label-registration.example/register";
            _serialNum = 0;
            
            progressBarX1.Visible = true;
            progressBarX1.Text = MyString.Get("ChangingPrinter");

            // With step 0 this hides everything except the title and the progress bar.
            UpdateUIForStep();
            backgroundWorker_getSerialNum.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. Only the first printer in the list is
        /// queried. If there is no printer or the status query fails, _serialNum stays 0.
        /// </summary>
        private void UpdateTorlafenSerialNumber()
        {
            _trace.LogMsg("Getting Printer List");
            var list = new System.Collections.Generic.List<string>();
            VelveRa.PrintHelper.GetPrinterList(Properties.Settings.Default.DriverName, ref list);
            if (list.Count>0)
            {
                _trace.LogMsg("Getting status from printer");
                if (_lx2000.GetStatusWithRetry(list[0]))    // do the standard "get status" command
                {
                    // Reads the first four status bytes in machine byte order. On a little-endian
                    // machine, bytes 01 00 00 00 give 1.
                    this._serialNum = BitConverter.ToUInt32(_lx2000.TorlafenStatus.TorlafenSerialNumber, 0);
                    _trace.LogMsg("Serial Number: " + _serialNum);
                }
            }
            else
            {
                _trace.LogError("Cannot get serial number - no printers found");
            }
        }


        /// <summary>
        /// Any arrow other than 0 returns false, and so does arrow 0 on step 0 or 1. Only another
        /// step value resets the page to step 0 and returns true.
        /// </summary>
        public bool HandlerArrow(int nArrow)
        {
            

            if (nArrow == 0) // left
            {
                if (_currentStep == 0)
                {
                    return false;
                }
                if (_currentStep == 1)
                {
                    return false;
                }
                _currentStep = 0;
                return true;
            }




            return false;
        }

        /// <summary>
        /// Hides every optional control, reapplies the localized texts, then reveals the ones that
        /// belong to the current step.
        /// </summary>
        public void UpdateUIForStep()
        {
            SyranexWorkstationRegistrationLink.Visible = false;
            SyranexWorkstationRegistrationMessage.Visible = false;
            SyranexWorkstationRegistrationImage.Visible = false;

            labelX_SerialNumber.Visible = false;
            SyranexPrinterSerialNumber.Visible = false;


            reflectionLabelTitle.Text = MyString.Get("mainRegistration");
            labelX_SerialNumber.Text = MyString.Get("regSerialNumber");
            SyranexWorkstationRegistrationMessage.Text = MyString.Get("SyranexWorkstationRegistrationMessage");

            if (_currentStep == 0)
            {
                SyranexPrinterSerialNumber.Text = MyString.Get("regSerialNumberWatermark");
            }
            else if (_currentStep == 1)
            {
                // A nonzero serial number is written by the completion handler after this call, so
                // the watermark only stays when nothing was read.
                if (_serialNum == 0)
                {
                    SyranexPrinterSerialNumber.Text = MyString.Get("regSerialNumberWatermark");
                }

                SyranexWorkstationRegistrationLink.Visible = true;
                SyranexWorkstationRegistrationMessage.Visible = true;
                SyranexWorkstationRegistrationImage.Visible = true;

                labelX_SerialNumber.Visible = true;
                SyranexPrinterSerialNumber.Visible = true;
            }
        }

        private void backgroundWorker_getSerialNum_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateTorlafenSerialNumber();
        }

        /// <summary>
        /// Runs on the UI thread. Errors from DoWork are logged, and the page still advances, so
        /// the user sees step 1 with the watermark text.
        /// </summary>
        private void backgroundWorker_getSerialNum_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _trace.LogException(e.Error, false);
            }
            progressBarX1.Visible = false;
            _currentStep = 1;
            UpdateUIForStep();

            if (_serialNum != 0) {
                SyranexPrinterSerialNumber.Text = _serialNum.ToString();
                SyranexPrinterSerialNumber.Visible = true;

            }
            // Enables both arrows whether or not a serial number was found.
            MyArrowEnabler.Invoke(0, true);
            MyArrowEnabler.Invoke(1, true);
        }

        private void SyranexWorkstationRegistrationLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the address through the shell, which normally launches the default
                // browser. Any failure is logged instead of being thrown.
                Process.Start("http://www.label-registration.example/register");
            }
            catch (Exception m)
            {
                _trace.LogException(m, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backgroundWorker_getSerialNum = new BackgroundWorker();
            this.reflectionLabelTitle = new ReflectionLabel();
            this.progressBarX1 = new ProgressBarX();
            this.SyranexWorkstationRegistrationImage = new PictureBox();
            this.SyranexWorkstationRegistrationLink = new LinkLabel();
            this.SyranexWorkstationRegistrationMessage = new LabelX();
            this.labelX_SerialNumber = new LabelX();
            this.SyranexPrinterSerialNumber = new LabelX();
            ((ISupportInitialize)(this.SyranexWorkstationRegistrationImage)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker_getSerialNum
            // 
            this.backgroundWorker_getSerialNum.DoWork += new DoWorkEventHandler(this.backgroundWorker_getSerialNum_DoWork);
            this.backgroundWorker_getSerialNum.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_getSerialNum_RunWorkerCompleted);
            // 
            // reflectionLabelTitle
            // 
            this.reflectionLabelTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.reflectionLabelTitle.BackgroundStyle.TextLineAlignment = eStyleTextAlignment.Near;
            this.reflectionLabelTitle.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.reflectionLabelTitle.Location = new Point(36, 27);
            this.reflectionLabelTitle.Name = "reflectionLabelTitle";
            this.reflectionLabelTitle.ReflectionEnabled = false;
            this.reflectionLabelTitle.Size = new Size(575, 31);
            this.reflectionLabelTitle.TabIndex = 0;
            this.reflectionLabelTitle.Text = "Registration";
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBarX1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.progressBarX1.Location = new Point(125, 175);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType = eProgressItemType.Marquee;
            this.progressBarX1.Size = new Size(396, 44);
            this.progressBarX1.TabIndex = 30;
            this.progressBarX1.Text = "progressBarX1";
            this.progressBarX1.TextVisible = true;
            this.progressBarX1.Visible = false;
            // 
            // SyranexWorkstationRegistrationImage
            // 
            this.SyranexWorkstationRegistrationImage.Image = Resources.LX2000;
            this.SyranexWorkstationRegistrationImage.Location = new Point(36, 134);
            this.SyranexWorkstationRegistrationImage.Name = "SyranexWorkstationRegistrationImage";
            this.SyranexWorkstationRegistrationImage.Size = new Size(136, 133);
            this.SyranexWorkstationRegistrationImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.SyranexWorkstationRegistrationImage.TabIndex = 34;
            this.SyranexWorkstationRegistrationImage.TabStop = false;
            // 
            // SyranexWorkstationRegistrationLink
            // 
            this.SyranexWorkstationRegistrationLink.AutoSize = true;
            this.SyranexWorkstationRegistrationLink.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationRegistrationLink.Location = new Point(198, 213);
            this.SyranexWorkstationRegistrationLink.Name = "SyranexWorkstationRegistrationLink";
            this.SyranexWorkstationRegistrationLink.Size = new Size(250, 20);
            this.SyranexWorkstationRegistrationLink.TabIndex = 33;
            this.SyranexWorkstationRegistrationLink.TabStop = true;
            this.SyranexWorkstationRegistrationLink.Text = "SyranexWorkstationRegistrationLink";
            this.SyranexWorkstationRegistrationLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SyranexWorkstationRegistrationLink_LinkClicked);
            // 
            // SyranexWorkstationRegistrationMessage
            // 
            this.SyranexWorkstationRegistrationMessage.BackgroundStyle.CornerType = eCornerType.Square;
            this.SyranexWorkstationRegistrationMessage.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SyranexWorkstationRegistrationMessage.Location = new Point(202, 87);
            this.SyranexWorkstationRegistrationMessage.Name = "SyranexWorkstationRegistrationMessage";
            this.SyranexWorkstationRegistrationMessage.Size = new Size(370, 111);
            this.SyranexWorkstationRegistrationMessage.TabIndex = 32;
            this.SyranexWorkstationRegistrationMessage.Text = "SyranexWorkstationRegistrationMessage";
            this.SyranexWorkstationRegistrationMessage.TextLineAlignment = StringAlignment.Far;
            this.SyranexWorkstationRegistrationMessage.WordWrap = true;
            // 
            // labelX_SerialNumber
            // 
            this.labelX_SerialNumber.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX_SerialNumber.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelX_SerialNumber.Location = new Point(202, 256);
            this.labelX_SerialNumber.Name = "labelX_SerialNumber";
            this.labelX_SerialNumber.Size = new Size(309, 23);
            this.labelX_SerialNumber.TabIndex = 31;
            this.labelX_SerialNumber.Text = "Serial Number:";
            // 
            // SyranexPrinterSerialNumber
            // 
            this.SyranexPrinterSerialNumber.BackgroundStyle.CornerType = eCornerType.Square;
            this.SyranexPrinterSerialNumber.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.SyranexPrinterSerialNumber.Location = new Point(226, 294);
            this.SyranexPrinterSerialNumber.Name = "SyranexPrinterSerialNumber";
            this.SyranexPrinterSerialNumber.Size = new Size(295, 34);
            this.SyranexPrinterSerialNumber.TabIndex = 35;
            // 
            // CtrlRegistration
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.SyranexPrinterSerialNumber);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.SyranexWorkstationRegistrationImage);
            this.Controls.Add(this.SyranexWorkstationRegistrationLink);
            this.Controls.Add(this.SyranexWorkstationRegistrationMessage);
            this.Controls.Add(this.labelX_SerialNumber);
            this.Controls.Add(this.reflectionLabelTitle);
            this.Name = "CtrlRegistration";
            this.Size = new Size(621, 453);
            this.Load += new EventHandler(this.CtrlRegistration_Load);
            ((ISupportInitialize)(this.SyranexWorkstationRegistrationImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
