namespace SWFWUpdater
{
    using DevComponents.DotNetBar;

    partial class Form1
    {
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelExMessage;
        private DevComponents.DotNetBar.LabelX labelXTitle;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
        private DevComponents.DotNetBar.ButtonX buttonXUpdate;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerRunUpdate;
        private System.ComponentModel.BackgroundWorker backgroundWorkerProgressBar;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.panelExMessage = new DevComponents.DotNetBar.PanelEx();
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.buttonXUpdate = new DevComponents.DotNetBar.ButtonX();
            this.styleManagerAmbient1 = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.backgroundWorkerRunUpdate = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerProgressBar = new System.ComponentModel.BackgroundWorker();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.panelExMessage);
            this.panelEx2.Controls.Add(this.labelXTitle);
            this.panelEx2.Controls.Add(this.progressBarX1);
            this.panelEx2.Controls.Add(this.buttonXUpdate);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(648, 431);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(198)))));
            this.panelEx2.Style.BorderWidth = 12;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 74;
            // 
            // panelExMessage
            // 
            this.panelExMessage.AutoScroll = true;
            // 
            // 
            // 
            this.panelExMessage.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExMessage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExMessage.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelExMessage.Location = new System.Drawing.Point(21, 52);
            this.panelExMessage.Name = "panelExMessage";
            this.panelExMessage.Size = new System.Drawing.Size(616, 277);
            // 
            // 
            // 
            this.panelExMessage.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExMessage.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExMessage.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExMessage.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExMessage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExMessage.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelExMessage.Style.GradientAngle = 90;
            this.panelExMessage.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.panelExMessage.Style.WordWrap = true;
            this.panelExMessage.TabIndex = 80;
            this.panelExMessage.Text = "panelEx1";
            this.panelExMessage.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.panelExMessage_MarkupLinkClick);
            // 
            // labelXTitle
            // 
            // 
            // 
            // 
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXTitle.Location = new System.Drawing.Point(12, 10);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(625, 31);
            this.labelXTitle.TabIndex = 77;
            this.labelXTitle.Text = "Log In";
            // 
            // progressBarX1
            // 
            // 
            // 
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.styleManagerAmbient1.SetEnableAmbientSettings(this.progressBarX1, DevComponents.DotNetBar.eAmbientSettings.None);
            this.progressBarX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBarX1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.progressBarX1.Location = new System.Drawing.Point(79, 335);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(476, 38);
            this.progressBarX1.TabIndex = 79;
            this.progressBarX1.TextVisible = true;
            this.progressBarX1.Visible = false;
            // 
            // buttonXUpdate
            // 
            this.buttonXUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXUpdate.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXUpdate.Location = new System.Drawing.Point(255, 379);
            this.buttonXUpdate.Name = "buttonXUpdate";
            this.buttonXUpdate.Size = new System.Drawing.Size(139, 41);
            this.buttonXUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXUpdate.TabIndex = 0;
            this.buttonXUpdate.Text = "Update";
            this.buttonXUpdate.Visible = false;
            this.buttonXUpdate.Click += new System.EventHandler(this.buttonXUpdate_Click);
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Black;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
            // 
            // backgroundWorkerRunUpdate
            // 
            this.backgroundWorkerRunUpdate.WorkerReportsProgress = true;
            this.backgroundWorkerRunUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRunUpdate_DoWork);
            this.backgroundWorkerRunUpdate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerRunUpdate_ProgressChanged);
            this.backgroundWorkerRunUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRunUpdate_RunWorkerCompleted);
            // 
            // backgroundWorkerProgressBar
            // 
            this.backgroundWorkerProgressBar.WorkerReportsProgress = true;
            this.backgroundWorkerProgressBar.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerProgressBar_DoWork);
            this.backgroundWorkerProgressBar.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerProgressBar_ProgressChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.ClientSize = new System.Drawing.Size(648, 431);
            this.Controls.Add(this.panelEx2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "SWFWUpdater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion



    }
}
