namespace StatusJ5000
{
    partial class FormPrinterDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrinterDetails));
            this.labelXPrinterStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXPrinterStatusString = new DevComponents.DotNetBar.LabelX();
            this.labelXSystemStatusString = new DevComponents.DotNetBar.LabelX();
            this.labelXSystemStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXSystemErrorString = new DevComponents.DotNetBar.LabelX();
            this.labelXSystemError = new DevComponents.DotNetBar.LabelX();
            this.labelXPaperStatusString = new DevComponents.DotNetBar.LabelX();
            this.labelXPaperStatus = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMinString = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMin = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMidString = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMid = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMaxString = new DevComponents.DotNetBar.LabelX();
            this.labelXLoopMax = new DevComponents.DotNetBar.LabelX();
            this.buttonXRefresh = new DevComponents.DotNetBar.ButtonX();
            this.labelXSerialNumberString = new DevComponents.DotNetBar.LabelX();
            this.labelXSerialNumber = new DevComponents.DotNetBar.LabelX();
            this.labelXIPAddressString = new DevComponents.DotNetBar.LabelX();
            this.labelXIPAddress = new DevComponents.DotNetBar.LabelX();
            this.labelXFactoryOffsetValues = new DevComponents.DotNetBar.LabelX();
            this.labelXOffsetValues = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // labelXPrinterStatus
            // 
            // 
            // 
            // 
            this.labelXPrinterStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPrinterStatus.ForeColor = System.Drawing.Color.Black;
            this.labelXPrinterStatus.Location = new System.Drawing.Point(12, 12);
            this.labelXPrinterStatus.Name = "labelXPrinterStatus";
            this.labelXPrinterStatus.Size = new System.Drawing.Size(107, 23);
            this.labelXPrinterStatus.TabIndex = 0;
            this.labelXPrinterStatus.Text = "Printer Status:";
            this.labelXPrinterStatus.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXPrinterStatusString
            // 
            // 
            // 
            // 
            this.labelXPrinterStatusString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPrinterStatusString.ForeColor = System.Drawing.Color.Black;
            this.labelXPrinterStatusString.Location = new System.Drawing.Point(125, 12);
            this.labelXPrinterStatusString.Name = "labelXPrinterStatusString";
            this.labelXPrinterStatusString.Size = new System.Drawing.Size(364, 23);
            this.labelXPrinterStatusString.TabIndex = 1;
            this.labelXPrinterStatusString.Text = "-";
            // 
            // labelXSystemStatusString
            // 
            // 
            // 
            // 
            this.labelXSystemStatusString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSystemStatusString.ForeColor = System.Drawing.Color.Black;
            this.labelXSystemStatusString.Location = new System.Drawing.Point(125, 41);
            this.labelXSystemStatusString.Name = "labelXSystemStatusString";
            this.labelXSystemStatusString.Size = new System.Drawing.Size(364, 23);
            this.labelXSystemStatusString.TabIndex = 3;
            this.labelXSystemStatusString.Text = "-";
            // 
            // labelXSystemStatus
            // 
            // 
            // 
            // 
            this.labelXSystemStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSystemStatus.ForeColor = System.Drawing.Color.Black;
            this.labelXSystemStatus.Location = new System.Drawing.Point(12, 41);
            this.labelXSystemStatus.Name = "labelXSystemStatus";
            this.labelXSystemStatus.Size = new System.Drawing.Size(107, 23);
            this.labelXSystemStatus.TabIndex = 2;
            this.labelXSystemStatus.Text = "System Status:";
            this.labelXSystemStatus.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXSystemErrorString
            // 
            // 
            // 
            // 
            this.labelXSystemErrorString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSystemErrorString.ForeColor = System.Drawing.Color.Black;
            this.labelXSystemErrorString.Location = new System.Drawing.Point(125, 70);
            this.labelXSystemErrorString.Name = "labelXSystemErrorString";
            this.labelXSystemErrorString.Size = new System.Drawing.Size(364, 23);
            this.labelXSystemErrorString.TabIndex = 5;
            this.labelXSystemErrorString.Text = "-";
            // 
            // labelXSystemError
            // 
            // 
            // 
            // 
            this.labelXSystemError.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSystemError.ForeColor = System.Drawing.Color.Black;
            this.labelXSystemError.Location = new System.Drawing.Point(12, 70);
            this.labelXSystemError.Name = "labelXSystemError";
            this.labelXSystemError.Size = new System.Drawing.Size(107, 23);
            this.labelXSystemError.TabIndex = 4;
            this.labelXSystemError.Text = "System Error:";
            this.labelXSystemError.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXPaperStatusString
            // 
            // 
            // 
            // 
            this.labelXPaperStatusString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPaperStatusString.ForeColor = System.Drawing.Color.Black;
            this.labelXPaperStatusString.Location = new System.Drawing.Point(125, 99);
            this.labelXPaperStatusString.Name = "labelXPaperStatusString";
            this.labelXPaperStatusString.Size = new System.Drawing.Size(84, 23);
            this.labelXPaperStatusString.TabIndex = 7;
            this.labelXPaperStatusString.Text = "-";
            // 
            // labelXPaperStatus
            // 
            // 
            // 
            // 
            this.labelXPaperStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXPaperStatus.ForeColor = System.Drawing.Color.Black;
            this.labelXPaperStatus.Location = new System.Drawing.Point(12, 99);
            this.labelXPaperStatus.Name = "labelXPaperStatus";
            this.labelXPaperStatus.Size = new System.Drawing.Size(107, 23);
            this.labelXPaperStatus.TabIndex = 6;
            this.labelXPaperStatus.Text = "Paper Status:";
            this.labelXPaperStatus.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXLoopMinString
            // 
            // 
            // 
            // 
            this.labelXLoopMinString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMinString.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMinString.Location = new System.Drawing.Point(125, 128);
            this.labelXLoopMinString.Name = "labelXLoopMinString";
            this.labelXLoopMinString.Size = new System.Drawing.Size(84, 23);
            this.labelXLoopMinString.TabIndex = 9;
            this.labelXLoopMinString.Text = "-";
            // 
            // labelXLoopMin
            // 
            // 
            // 
            // 
            this.labelXLoopMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMin.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMin.Location = new System.Drawing.Point(12, 128);
            this.labelXLoopMin.Name = "labelXLoopMin";
            this.labelXLoopMin.Size = new System.Drawing.Size(107, 23);
            this.labelXLoopMin.TabIndex = 8;
            this.labelXLoopMin.Text = "Loop Sensor Min:";
            this.labelXLoopMin.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXLoopMidString
            // 
            // 
            // 
            // 
            this.labelXLoopMidString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMidString.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMidString.Location = new System.Drawing.Point(125, 157);
            this.labelXLoopMidString.Name = "labelXLoopMidString";
            this.labelXLoopMidString.Size = new System.Drawing.Size(84, 23);
            this.labelXLoopMidString.TabIndex = 11;
            this.labelXLoopMidString.Text = "-";
            // 
            // labelXLoopMid
            // 
            // 
            // 
            // 
            this.labelXLoopMid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMid.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMid.Location = new System.Drawing.Point(12, 157);
            this.labelXLoopMid.Name = "labelXLoopMid";
            this.labelXLoopMid.Size = new System.Drawing.Size(107, 23);
            this.labelXLoopMid.TabIndex = 10;
            this.labelXLoopMid.Text = "Loop Sensor Mid:";
            this.labelXLoopMid.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXLoopMaxString
            // 
            // 
            // 
            // 
            this.labelXLoopMaxString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMaxString.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMaxString.Location = new System.Drawing.Point(125, 186);
            this.labelXLoopMaxString.Name = "labelXLoopMaxString";
            this.labelXLoopMaxString.Size = new System.Drawing.Size(84, 23);
            this.labelXLoopMaxString.TabIndex = 13;
            this.labelXLoopMaxString.Text = "-";
            // 
            // labelXLoopMax
            // 
            // 
            // 
            // 
            this.labelXLoopMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLoopMax.ForeColor = System.Drawing.Color.Black;
            this.labelXLoopMax.Location = new System.Drawing.Point(12, 186);
            this.labelXLoopMax.Name = "labelXLoopMax";
            this.labelXLoopMax.Size = new System.Drawing.Size(107, 23);
            this.labelXLoopMax.TabIndex = 12;
            this.labelXLoopMax.Text = "Loop Sensor Max:";
            this.labelXLoopMax.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXRefresh
            // 
            this.buttonXRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXRefresh.FocusCuesEnabled = false;
            this.buttonXRefresh.Location = new System.Drawing.Point(373, 216);
            this.buttonXRefresh.Name = "buttonXRefresh";
            this.buttonXRefresh.Size = new System.Drawing.Size(116, 51);
            this.buttonXRefresh.TabIndex = 14;
            this.buttonXRefresh.Text = "Refresh";
            this.buttonXRefresh.Click += new System.EventHandler(this.buttonXRefresh_Click);
            // 
            // labelXSerialNumberString
            // 
            // 
            // 
            // 
            this.labelXSerialNumberString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSerialNumberString.ForeColor = System.Drawing.Color.Black;
            this.labelXSerialNumberString.Location = new System.Drawing.Point(125, 215);
            this.labelXSerialNumberString.Name = "labelXSerialNumberString";
            this.labelXSerialNumberString.Size = new System.Drawing.Size(242, 23);
            this.labelXSerialNumberString.TabIndex = 16;
            this.labelXSerialNumberString.Text = "-";
            // 
            // labelXSerialNumber
            // 
            // 
            // 
            // 
            this.labelXSerialNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.labelXSerialNumber.Location = new System.Drawing.Point(12, 215);
            this.labelXSerialNumber.Name = "labelXSerialNumber";
            this.labelXSerialNumber.Size = new System.Drawing.Size(107, 23);
            this.labelXSerialNumber.TabIndex = 15;
            this.labelXSerialNumber.Text = "Serial Number:";
            this.labelXSerialNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXIPAddressString
            // 
            // 
            // 
            // 
            this.labelXIPAddressString.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXIPAddressString.ForeColor = System.Drawing.Color.Black;
            this.labelXIPAddressString.Location = new System.Drawing.Point(125, 244);
            this.labelXIPAddressString.Name = "labelXIPAddressString";
            this.labelXIPAddressString.Size = new System.Drawing.Size(242, 23);
            this.labelXIPAddressString.TabIndex = 18;
            this.labelXIPAddressString.Text = "-";
            // 
            // labelXIPAddress
            // 
            // 
            // 
            // 
            this.labelXIPAddress.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXIPAddress.ForeColor = System.Drawing.Color.Black;
            this.labelXIPAddress.Location = new System.Drawing.Point(12, 244);
            this.labelXIPAddress.Name = "labelXIPAddress";
            this.labelXIPAddress.Size = new System.Drawing.Size(107, 23);
            this.labelXIPAddress.TabIndex = 17;
            this.labelXIPAddress.Text = "IP Address:";
            this.labelXIPAddress.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXFactoryOffsetValues
            // 
            // 
            // 
            // 
            this.labelXFactoryOffsetValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXFactoryOffsetValues.ForeColor = System.Drawing.Color.Black;
            this.labelXFactoryOffsetValues.Location = new System.Drawing.Point(125, 273);
            this.labelXFactoryOffsetValues.Name = "labelXFactoryOffsetValues";
            this.labelXFactoryOffsetValues.Size = new System.Drawing.Size(364, 23);
            this.labelXFactoryOffsetValues.TabIndex = 20;
            this.labelXFactoryOffsetValues.Text = "-";
            // 
            // labelXOffsetValues
            // 
            // 
            // 
            // 
            this.labelXOffsetValues.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXOffsetValues.ForeColor = System.Drawing.Color.Black;
            this.labelXOffsetValues.Location = new System.Drawing.Point(12, 273);
            this.labelXOffsetValues.Name = "labelXOffsetValues";
            this.labelXOffsetValues.Size = new System.Drawing.Size(107, 23);
            this.labelXOffsetValues.TabIndex = 19;
            this.labelXOffsetValues.Text = "Offset Values:";
            this.labelXOffsetValues.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // FormPrinterDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 302);
            this.Controls.Add(this.labelXFactoryOffsetValues);
            this.Controls.Add(this.labelXOffsetValues);
            this.Controls.Add(this.labelXIPAddressString);
            this.Controls.Add(this.labelXIPAddress);
            this.Controls.Add(this.labelXSerialNumberString);
            this.Controls.Add(this.labelXSerialNumber);
            this.Controls.Add(this.buttonXRefresh);
            this.Controls.Add(this.labelXLoopMaxString);
            this.Controls.Add(this.labelXLoopMax);
            this.Controls.Add(this.labelXLoopMidString);
            this.Controls.Add(this.labelXLoopMid);
            this.Controls.Add(this.labelXLoopMinString);
            this.Controls.Add(this.labelXLoopMin);
            this.Controls.Add(this.labelXPaperStatusString);
            this.Controls.Add(this.labelXPaperStatus);
            this.Controls.Add(this.labelXSystemErrorString);
            this.Controls.Add(this.labelXSystemError);
            this.Controls.Add(this.labelXSystemStatusString);
            this.Controls.Add(this.labelXSystemStatus);
            this.Controls.Add(this.labelXPrinterStatusString);
            this.Controls.Add(this.labelXPrinterStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrinterDetails";
            this.Text = "Printer Details";
            this.Load += new System.EventHandler(this.FormPrinterDetails_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXPrinterStatus;
        private DevComponents.DotNetBar.LabelX labelXPrinterStatusString;
        private DevComponents.DotNetBar.LabelX labelXSystemStatusString;
        private DevComponents.DotNetBar.LabelX labelXSystemStatus;
        private DevComponents.DotNetBar.LabelX labelXSystemErrorString;
        private DevComponents.DotNetBar.LabelX labelXSystemError;
        private DevComponents.DotNetBar.LabelX labelXPaperStatusString;
        private DevComponents.DotNetBar.LabelX labelXPaperStatus;
        private DevComponents.DotNetBar.LabelX labelXLoopMinString;
        private DevComponents.DotNetBar.LabelX labelXLoopMin;
        private DevComponents.DotNetBar.LabelX labelXLoopMidString;
        private DevComponents.DotNetBar.LabelX labelXLoopMid;
        private DevComponents.DotNetBar.LabelX labelXLoopMaxString;
        private DevComponents.DotNetBar.LabelX labelXLoopMax;
        private DevComponents.DotNetBar.ButtonX buttonXRefresh;
        private DevComponents.DotNetBar.LabelX labelXSerialNumberString;
        private DevComponents.DotNetBar.LabelX labelXSerialNumber;
        private DevComponents.DotNetBar.LabelX labelXIPAddressString;
        private DevComponents.DotNetBar.LabelX labelXIPAddress;
        private DevComponents.DotNetBar.LabelX labelXFactoryOffsetValues;
        private DevComponents.DotNetBar.LabelX labelXOffsetValues;
    }
}
