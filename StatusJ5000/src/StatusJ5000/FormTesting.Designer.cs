namespace StatusJ5000
{
    partial class FormTesting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTesting));
            this.buttonX_getStatus = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_sendCommand = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX_torlafenStatus = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX_fileToSend = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_sendFile = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX_printerStatus = new DevComponents.DotNetBar.LabelX();
            this.labelX_inkRemaining = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_browseFile = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_commandToSend = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_fileToSendHP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_browseFileHP = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_sendFileHP = new DevComponents.DotNetBar.ButtonX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX_inkBrand = new DevComponents.DotNetBar.LabelX();
            this.labelX_FwVer = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX_torlafenFirmwareVersion = new DevComponents.DotNetBar.LabelX();
            this.labelX_torlafenSystemStatus = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX_torlafenRecordNum = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelXAppVersionNumber = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXBetaUpdates = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonXCheckUpdates = new DevComponents.DotNetBar.ButtonX();
            this.buttonXResetTest = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonX_getStatus
            // 
            this.buttonX_getStatus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_getStatus.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_getStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX_getStatus.Location = new System.Drawing.Point(21, 19);
            this.buttonX_getStatus.Name = "buttonX_getStatus";
            this.buttonX_getStatus.Size = new System.Drawing.Size(98, 39);
            this.buttonX_getStatus.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_getStatus.TabIndex = 0;
            this.buttonX_getStatus.Text = "Get";
            this.buttonX_getStatus.Click += new System.EventHandler(this.buttonX_get_Click);
            // 
            // buttonX_sendCommand
            // 
            this.buttonX_sendCommand.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_sendCommand.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_sendCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX_sendCommand.Location = new System.Drawing.Point(552, 60);
            this.buttonX_sendCommand.Name = "buttonX_sendCommand";
            this.buttonX_sendCommand.Size = new System.Drawing.Size(98, 33);
            this.buttonX_sendCommand.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_sendCommand.TabIndex = 2;
            this.buttonX_sendCommand.Text = "Send";
            this.buttonX_sendCommand.Click += new System.EventHandler(this.buttonX_sendCommand_Click);
            // 
            // textBoxX_torlafenStatus
            // 
            this.textBoxX_torlafenStatus.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxX_torlafenStatus.Border.Class = "TextBoxBorder";
            this.textBoxX_torlafenStatus.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.textBoxX_torlafenStatus.DisabledBackColor = System.Drawing.Color.Black;
            this.textBoxX_torlafenStatus.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_torlafenStatus.Location = new System.Drawing.Point(23, 158);
            this.textBoxX_torlafenStatus.Multiline = true;
            this.textBoxX_torlafenStatus.Name = "textBoxX_torlafenStatus";
            this.textBoxX_torlafenStatus.PreventEnterBeep = true;
            this.textBoxX_torlafenStatus.Size = new System.Drawing.Size(692, 46);
            this.textBoxX_torlafenStatus.TabIndex = 3;
            // 
            // textBoxX_fileToSend
            // 
            this.textBoxX_fileToSend.AllowDrop = true;
            this.textBoxX_fileToSend.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxX_fileToSend.Border.Class = "TextBoxBorder";
            this.textBoxX_fileToSend.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.textBoxX_fileToSend.DisabledBackColor = System.Drawing.Color.Black;
            this.textBoxX_fileToSend.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_fileToSend.Location = new System.Drawing.Point(120, 115);
            this.textBoxX_fileToSend.Multiline = true;
            this.textBoxX_fileToSend.Name = "textBoxX_fileToSend";
            this.textBoxX_fileToSend.PreventEnterBeep = true;
            this.textBoxX_fileToSend.Size = new System.Drawing.Size(381, 32);
            this.textBoxX_fileToSend.TabIndex = 7;
            this.textBoxX_fileToSend.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxX_fileToSend_DragDrop);
            this.textBoxX_fileToSend.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxX_fileToSend_DragEnter);
            // 
            // buttonX_sendFile
            // 
            this.buttonX_sendFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_sendFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_sendFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX_sendFile.Location = new System.Drawing.Point(552, 115);
            this.buttonX_sendFile.Name = "buttonX_sendFile";
            this.buttonX_sendFile.Size = new System.Drawing.Size(98, 31);
            this.buttonX_sendFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_sendFile.TabIndex = 8;
            this.buttonX_sendFile.Text = "Send";
            this.buttonX_sendFile.Click += new System.EventHandler(this.buttonX_sendFile_Click);
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX1.Location = new System.Drawing.Point(187, 32);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(78, 23);
            this.labelX1.TabIndex = 9;
            this.labelX1.Text = "Printer Status:";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX2.Location = new System.Drawing.Point(187, 53);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(90, 23);
            this.labelX2.TabIndex = 10;
            this.labelX2.Text = "Ink Remaining:";
            // 
            // labelX_printerStatus
            // 
            // 
            // 
            // 
            this.labelX_printerStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_printerStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_printerStatus.Location = new System.Drawing.Point(271, 32);
            this.labelX_printerStatus.Name = "labelX_printerStatus";
            this.labelX_printerStatus.Size = new System.Drawing.Size(433, 23);
            this.labelX_printerStatus.TabIndex = 11;
            this.labelX_printerStatus.Text = "--";
            // 
            // labelX_inkRemaining
            // 
            // 
            // 
            // 
            this.labelX_inkRemaining.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_inkRemaining.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_inkRemaining.Location = new System.Drawing.Point(271, 53);
            this.labelX_inkRemaining.Name = "labelX_inkRemaining";
            this.labelX_inkRemaining.Size = new System.Drawing.Size(433, 23);
            this.labelX_inkRemaining.TabIndex = 12;
            this.labelX_inkRemaining.Text = "--";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX3.Location = new System.Drawing.Point(23, 95);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(90, 19);
            this.labelX3.TabIndex = 13;
            this.labelX3.Text = "J5000 Status:";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX4.Location = new System.Drawing.Point(12, 59);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(89, 33);
            this.labelX4.TabIndex = 14;
            this.labelX4.Text = "PC ->      Torlafen Command";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelX4.WordWrap = true;
            // 
            // buttonX_browseFile
            // 
            this.buttonX_browseFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_browseFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_browseFile.Location = new System.Drawing.Point(507, 115);
            this.buttonX_browseFile.Name = "buttonX_browseFile";
            this.buttonX_browseFile.Size = new System.Drawing.Size(39, 31);
            this.buttonX_browseFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_browseFile.TabIndex = 15;
            this.buttonX_browseFile.Text = "...";
            this.buttonX_browseFile.Click += new System.EventHandler(this.buttonX_browseFile_Click);
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX5.Location = new System.Drawing.Point(3, 122);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(99, 23);
            this.labelX5.TabIndex = 16;
            this.labelX5.Text = "PC -> Torlafen File";
            this.labelX5.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxX_commandToSend
            // 
            this.textBoxX_commandToSend.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxX_commandToSend.Border.Class = "TextBoxBorder";
            this.textBoxX_commandToSend.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.textBoxX_commandToSend.DisabledBackColor = System.Drawing.Color.Black;
            this.textBoxX_commandToSend.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_commandToSend.Location = new System.Drawing.Point(120, 48);
            this.textBoxX_commandToSend.Multiline = true;
            this.textBoxX_commandToSend.Name = "textBoxX_commandToSend";
            this.textBoxX_commandToSend.PreventEnterBeep = true;
            this.textBoxX_commandToSend.Size = new System.Drawing.Size(426, 44);
            this.textBoxX_commandToSend.TabIndex = 17;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.ControlDark;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelX8);
            this.panelEx1.Controls.Add(this.textBoxX_fileToSendHP);
            this.panelEx1.Controls.Add(this.buttonX_browseFileHP);
            this.panelEx1.Controls.Add(this.buttonX_sendFileHP);
            this.panelEx1.Controls.Add(this.textBoxX_commandToSend);
            this.panelEx1.Controls.Add(this.buttonX_sendCommand);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.textBoxX_fileToSend);
            this.panelEx1.Controls.Add(this.buttonX_browseFile);
            this.panelEx1.Controls.Add(this.buttonX_sendFile);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(25, 252);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(690, 207);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Silver;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 18;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX8.Location = new System.Drawing.Point(3, 174);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(99, 23);
            this.labelX8.TabIndex = 21;
            this.labelX8.Text = "PC -> Print PCB";
            this.labelX8.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // textBoxX_fileToSendHP
            // 
            this.textBoxX_fileToSendHP.AllowDrop = true;
            this.textBoxX_fileToSendHP.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxX_fileToSendHP.Border.Class = "TextBoxBorder";
            this.textBoxX_fileToSendHP.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.textBoxX_fileToSendHP.DisabledBackColor = System.Drawing.Color.Black;
            this.textBoxX_fileToSendHP.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_fileToSendHP.Location = new System.Drawing.Point(120, 167);
            this.textBoxX_fileToSendHP.Multiline = true;
            this.textBoxX_fileToSendHP.Name = "textBoxX_fileToSendHP";
            this.textBoxX_fileToSendHP.PreventEnterBeep = true;
            this.textBoxX_fileToSendHP.Size = new System.Drawing.Size(381, 32);
            this.textBoxX_fileToSendHP.TabIndex = 18;
            this.textBoxX_fileToSendHP.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxX_fileToSendHP_DragDrop);
            this.textBoxX_fileToSendHP.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxX_fileToSendHP_DragEnter);
            // 
            // buttonX_browseFileHP
            // 
            this.buttonX_browseFileHP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_browseFileHP.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_browseFileHP.Location = new System.Drawing.Point(507, 167);
            this.buttonX_browseFileHP.Name = "buttonX_browseFileHP";
            this.buttonX_browseFileHP.Size = new System.Drawing.Size(39, 31);
            this.buttonX_browseFileHP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_browseFileHP.TabIndex = 20;
            this.buttonX_browseFileHP.Text = "...";
            this.buttonX_browseFileHP.Click += new System.EventHandler(this.buttonX_browseFileHP_Click);
            // 
            // buttonX_sendFileHP
            // 
            this.buttonX_sendFileHP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_sendFileHP.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_sendFileHP.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX_sendFileHP.Location = new System.Drawing.Point(552, 167);
            this.buttonX_sendFileHP.Name = "buttonX_sendFileHP";
            this.buttonX_sendFileHP.Size = new System.Drawing.Size(98, 31);
            this.buttonX_sendFileHP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_sendFileHP.TabIndex = 19;
            this.buttonX_sendFileHP.Text = "Send";
            this.buttonX_sendFileHP.Click += new System.EventHandler(this.buttonX_sendFileHP_Click);
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX6.Location = new System.Drawing.Point(187, 75);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(90, 23);
            this.labelX6.TabIndex = 19;
            this.labelX6.Text = "Ink Brand:";
            // 
            // labelX_inkBrand
            // 
            // 
            // 
            // 
            this.labelX_inkBrand.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_inkBrand.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_inkBrand.Location = new System.Drawing.Point(271, 75);
            this.labelX_inkBrand.Name = "labelX_inkBrand";
            this.labelX_inkBrand.Size = new System.Drawing.Size(433, 23);
            this.labelX_inkBrand.TabIndex = 20;
            this.labelX_inkBrand.Text = "--";
            // 
            // labelX_FwVer
            // 
            // 
            // 
            // 
            this.labelX_FwVer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_FwVer.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_FwVer.Location = new System.Drawing.Point(187, 3);
            this.labelX_FwVer.Name = "labelX_FwVer";
            this.labelX_FwVer.Size = new System.Drawing.Size(401, 23);
            this.labelX_FwVer.TabIndex = 21;
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX7.Location = new System.Drawing.Point(21, 114);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(109, 19);
            this.labelX7.TabIndex = 22;
            this.labelX7.Text = "Firmware Version:  ";
            this.labelX7.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX_torlafenFirmwareVersion
            // 
            // 
            // 
            // 
            this.labelX_torlafenFirmwareVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_torlafenFirmwareVersion.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_torlafenFirmwareVersion.Location = new System.Drawing.Point(138, 112);
            this.labelX_torlafenFirmwareVersion.Name = "labelX_torlafenFirmwareVersion";
            this.labelX_torlafenFirmwareVersion.Size = new System.Drawing.Size(433, 21);
            this.labelX_torlafenFirmwareVersion.TabIndex = 23;
            this.labelX_torlafenFirmwareVersion.Text = "--";
            // 
            // labelX_torlafenSystemStatus
            // 
            // 
            // 
            // 
            this.labelX_torlafenSystemStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_torlafenSystemStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_torlafenSystemStatus.Location = new System.Drawing.Point(138, 133);
            this.labelX_torlafenSystemStatus.Name = "labelX_torlafenSystemStatus";
            this.labelX_torlafenSystemStatus.Size = new System.Drawing.Size(92, 19);
            this.labelX_torlafenSystemStatus.TabIndex = 25;
            this.labelX_torlafenSystemStatus.Text = "--";
            // 
            // labelX10
            // 
            // 
            // 
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX10.Location = new System.Drawing.Point(36, 133);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(90, 19);
            this.labelX10.TabIndex = 24;
            this.labelX10.Text = "Status:";
            this.labelX10.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX_torlafenRecordNum
            // 
            // 
            // 
            // 
            this.labelX_torlafenRecordNum.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX_torlafenRecordNum.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX_torlafenRecordNum.Location = new System.Drawing.Point(375, 133);
            this.labelX_torlafenRecordNum.Name = "labelX_torlafenRecordNum";
            this.labelX_torlafenRecordNum.Size = new System.Drawing.Size(92, 19);
            this.labelX_torlafenRecordNum.TabIndex = 27;
            this.labelX_torlafenRecordNum.Text = "--";
            // 
            // labelX12
            // 
            // 
            // 
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX12.Location = new System.Drawing.Point(279, 133);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(90, 19);
            this.labelX12.TabIndex = 26;
            this.labelX12.Text = "Record #";
            this.labelX12.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelX9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX9.Location = new System.Drawing.Point(23, 75);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(64, 23);
            this.labelX9.TabIndex = 28;
            this.labelX9.Text = "AppVersion:";
            // 
            // labelXAppVersionNumber
            // 
            // 
            // 
            // 
            this.labelXAppVersionNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.labelXAppVersionNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelXAppVersionNumber.Location = new System.Drawing.Point(86, 75);
            this.labelXAppVersionNumber.Name = "labelXAppVersionNumber";
            this.labelXAppVersionNumber.Size = new System.Drawing.Size(95, 23);
            this.labelXAppVersionNumber.TabIndex = 29;
            this.labelXAppVersionNumber.Text = "---";
            // 
            // checkBoxXBetaUpdates
            // 
            // 
            // 
            // 
            this.checkBoxXBetaUpdates.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.checkBoxXBetaUpdates.Location = new System.Drawing.Point(23, 220);
            this.checkBoxXBetaUpdates.Name = "checkBoxXBetaUpdates";
            this.checkBoxXBetaUpdates.Size = new System.Drawing.Size(158, 23);
            this.checkBoxXBetaUpdates.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXBetaUpdates.TabIndex = 30;
            this.checkBoxXBetaUpdates.Text = "Check for beta updates";
            this.checkBoxXBetaUpdates.CheckedChanged += new System.EventHandler(this.checkBoxXBetaUpdates_CheckedChanged);
            // 
            // buttonXCheckUpdates
            // 
            this.buttonXCheckUpdates.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCheckUpdates.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCheckUpdates.Location = new System.Drawing.Point(187, 214);
            this.buttonXCheckUpdates.Name = "buttonXCheckUpdates";
            this.buttonXCheckUpdates.Size = new System.Drawing.Size(134, 32);
            this.buttonXCheckUpdates.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCheckUpdates.TabIndex = 31;
            this.buttonXCheckUpdates.Text = "Check for updates";
            this.buttonXCheckUpdates.Click += new System.EventHandler(this.buttonXCheckUpdates_Click);
            // 
            // buttonXResetTest
            // 
            this.buttonXResetTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXResetTest.Location = new System.Drawing.Point(327, 214);
            this.buttonXResetTest.Name = "buttonXResetTest";
            this.buttonXResetTest.Size = new System.Drawing.Size(90, 32);
            this.buttonXResetTest.Text = "Align";
            this.buttonXResetTest.Click += new System.EventHandler(this.buttonXResetTest_Click);
            // 
            // FormTesting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 471);
            this.Controls.Add(this.buttonXCheckUpdates);
            this.Controls.Add(this.buttonXResetTest);
            this.Controls.Add(this.checkBoxXBetaUpdates);
            this.Controls.Add(this.labelXAppVersionNumber);
            this.Controls.Add(this.labelX9);
            this.Controls.Add(this.labelX_torlafenRecordNum);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.labelX_torlafenSystemStatus);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.labelX_torlafenFirmwareVersion);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX_FwVer);
            this.Controls.Add(this.labelX_inkBrand);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX_inkRemaining);
            this.Controls.Add(this.labelX_printerStatus);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.textBoxX_torlafenStatus);
            this.Controls.Add(this.buttonX_getStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormTesting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormTesting";
            this.Load += new System.EventHandler(this.FormTesting_Load);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.ButtonX buttonX_getStatus;
        private DevComponents.DotNetBar.ButtonX buttonX_sendCommand;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_torlafenStatus;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_fileToSend;
        private DevComponents.DotNetBar.ButtonX buttonX_sendFile;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX_printerStatus;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX_inkRemaining;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX buttonX_browseFile;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_commandToSend;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX_inkBrand;
        private DevComponents.DotNetBar.LabelX labelX_FwVer;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX_torlafenFirmwareVersion;
        private DevComponents.DotNetBar.LabelX labelX_torlafenSystemStatus;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX_torlafenRecordNum;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_fileToSendHP;
        private DevComponents.DotNetBar.ButtonX buttonX_browseFileHP;
        private DevComponents.DotNetBar.ButtonX buttonX_sendFileHP;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelXAppVersionNumber;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXBetaUpdates;
        private DevComponents.DotNetBar.ButtonX buttonXCheckUpdates;
        private DevComponents.DotNetBar.ButtonX buttonXResetTest;
    }
}
