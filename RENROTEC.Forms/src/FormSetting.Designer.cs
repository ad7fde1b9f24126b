namespace RENROTEC.Forms
{
    partial class FormSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetting));
            LbBkupDays = new System.Windows.Forms.Label();
            DecBkupDays = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            LbBackup = new System.Windows.Forms.Label();
            LbLogDays = new System.Windows.Forms.Label();
            DecLogDays = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            CboLogLevel = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbLog = new System.Windows.Forms.Label();
            ChkAutoStart = new System.Windows.Forms.CheckBox();
            RdoModeConsole = new System.Windows.Forms.RadioButton();
            RdoModeService = new System.Windows.Forms.RadioButton();
            LbMode = new System.Windows.Forms.Label();
            LbBkupFolder = new System.Windows.Forms.Label();
            TxtBkupFolder = new System.Windows.Forms.TextBox();
            BtnBkupFolder = new System.Windows.Forms.Button();
            LbLogLevel = new System.Windows.Forms.Label();
            LbLogPeriod = new System.Windows.Forms.Label();
            LbBkupPeriod = new System.Windows.Forms.Label();
            BtnCancel = new System.Windows.Forms.Button();
            BtnOk = new System.Windows.Forms.Button();
            ChkRTL = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // LbBkupDays
            // 
            LbBkupDays.AutoSize = true;
            LbBkupDays.Location = new System.Drawing.Point(136, 293);
            LbBkupDays.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbBkupDays.Name = "LbBkupDays";
            LbBkupDays.Size = new System.Drawing.Size(31, 15);
            LbBkupDays.TabIndex = 17;
            LbBkupDays.Text = "days";
            // 
            // DecBkupDays
            // 
            DecBkupDays.Double = 0D;
            DecBkupDays.Location = new System.Drawing.Point(78, 293);
            DecBkupDays.Margin = new System.Windows.Forms.Padding(2);
            DecBkupDays.Name = "DecBkupDays";
            DecBkupDays.Size = new System.Drawing.Size(54, 23);
            DecBkupDays.TabIndex = 16;
            DecBkupDays.Text = "0";
            DecBkupDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LbBackup
            // 
            LbBackup.AutoSize = true;
            LbBackup.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            LbBackup.Location = new System.Drawing.Point(7, 237);
            LbBackup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbBackup.Name = "LbBackup";
            LbBackup.Size = new System.Drawing.Size(66, 21);
            LbBackup.TabIndex = 11;
            LbBackup.Text = "Backup";
            // 
            // LbLogDays
            // 
            LbLogDays.AutoSize = true;
            LbLogDays.Location = new System.Drawing.Point(136, 176);
            LbLogDays.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogDays.Name = "LbLogDays";
            LbLogDays.Size = new System.Drawing.Size(31, 15);
            LbLogDays.TabIndex = 10;
            LbLogDays.Text = "days";
            // 
            // DecLogDays
            // 
            DecLogDays.Double = 0D;
            DecLogDays.Location = new System.Drawing.Point(78, 176);
            DecLogDays.Margin = new System.Windows.Forms.Padding(2);
            DecLogDays.Name = "DecLogDays";
            DecLogDays.Size = new System.Drawing.Size(54, 23);
            DecLogDays.TabIndex = 9;
            DecLogDays.Text = "0";
            DecLogDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CboLogLevel
            // 
            CboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CboLogLevel.FormattingEnabled = true;
            CboLogLevel.Location = new System.Drawing.Point(78, 150);
            CboLogLevel.Margin = new System.Windows.Forms.Padding(2);
            CboLogLevel.Name = "CboLogLevel";
            CboLogLevel.Size = new System.Drawing.Size(100, 23);
            CboLogLevel.TabIndex = 7;
            // 
            // LbLog
            // 
            LbLog.AutoSize = true;
            LbLog.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            LbLog.Location = new System.Drawing.Point(7, 124);
            LbLog.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLog.Name = "LbLog";
            LbLog.Size = new System.Drawing.Size(72, 21);
            LbLog.TabIndex = 5;
            LbLog.Text = "Logging";
            // 
            // ChkAutoStart
            // 
            ChkAutoStart.AutoSize = true;
            ChkAutoStart.Location = new System.Drawing.Point(28, 69);
            ChkAutoStart.Margin = new System.Windows.Forms.Padding(2);
            ChkAutoStart.Name = "ChkAutoStart";
            ChkAutoStart.Size = new System.Drawing.Size(171, 19);
            ChkAutoStart.TabIndex = 4;
            ChkAutoStart.Text = "Auto Start (Console Mode)";
            ChkAutoStart.UseVisualStyleBackColor = true;
            // 
            // RdoModeConsole
            // 
            RdoModeConsole.AutoSize = true;
            RdoModeConsole.Location = new System.Drawing.Point(118, 29);
            RdoModeConsole.Margin = new System.Windows.Forms.Padding(2);
            RdoModeConsole.Name = "RdoModeConsole";
            RdoModeConsole.Size = new System.Drawing.Size(68, 19);
            RdoModeConsole.TabIndex = 2;
            RdoModeConsole.TabStop = true;
            RdoModeConsole.Text = "Console";
            RdoModeConsole.UseVisualStyleBackColor = true;
            // 
            // RdoModeService
            // 
            RdoModeService.AutoSize = true;
            RdoModeService.Location = new System.Drawing.Point(28, 29);
            RdoModeService.Margin = new System.Windows.Forms.Padding(2);
            RdoModeService.Name = "RdoModeService";
            RdoModeService.Size = new System.Drawing.Size(63, 19);
            RdoModeService.TabIndex = 1;
            RdoModeService.TabStop = true;
            RdoModeService.Text = "Service";
            RdoModeService.UseVisualStyleBackColor = true;
            // 
            // LbMode
            // 
            LbMode.AutoSize = true;
            LbMode.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            LbMode.Location = new System.Drawing.Point(7, 4);
            LbMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbMode.Name = "LbMode";
            LbMode.Size = new System.Drawing.Size(124, 21);
            LbMode.TabIndex = 0;
            LbMode.Text = "Running Mode";
            // 
            // LbBkupFolder
            // 
            LbBkupFolder.AutoSize = true;
            LbBkupFolder.Location = new System.Drawing.Point(28, 268);
            LbBkupFolder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbBkupFolder.Name = "LbBkupFolder";
            LbBkupFolder.Size = new System.Drawing.Size(40, 15);
            LbBkupFolder.TabIndex = 12;
            LbBkupFolder.Text = "Folder";
            // 
            // TxtBkupFolder
            // 
            TxtBkupFolder.Location = new System.Drawing.Point(78, 268);
            TxtBkupFolder.Margin = new System.Windows.Forms.Padding(2);
            TxtBkupFolder.Name = "TxtBkupFolder";
            TxtBkupFolder.Size = new System.Drawing.Size(218, 23);
            TxtBkupFolder.TabIndex = 13;
            // 
            // BtnBkupFolder
            // 
            BtnBkupFolder.Location = new System.Drawing.Point(302, 268);
            BtnBkupFolder.Margin = new System.Windows.Forms.Padding(2);
            BtnBkupFolder.Name = "BtnBkupFolder";
            BtnBkupFolder.Size = new System.Drawing.Size(25, 20);
            BtnBkupFolder.TabIndex = 14;
            BtnBkupFolder.Text = "...";
            BtnBkupFolder.UseVisualStyleBackColor = true;
            BtnBkupFolder.Click += BtnBkupFolder_Click;
            // 
            // LbLogLevel
            // 
            LbLogLevel.AutoSize = true;
            LbLogLevel.Location = new System.Drawing.Point(28, 150);
            LbLogLevel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogLevel.Name = "LbLogLevel";
            LbLogLevel.Size = new System.Drawing.Size(34, 15);
            LbLogLevel.TabIndex = 6;
            LbLogLevel.Text = "Level";
            // 
            // LbLogPeriod
            // 
            LbLogPeriod.AutoSize = true;
            LbLogPeriod.Location = new System.Drawing.Point(28, 176);
            LbLogPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogPeriod.Name = "LbLogPeriod";
            LbLogPeriod.Size = new System.Drawing.Size(41, 15);
            LbLogPeriod.TabIndex = 8;
            LbLogPeriod.Text = "Period";
            // 
            // LbBkupPeriod
            // 
            LbBkupPeriod.AutoSize = true;
            LbBkupPeriod.Location = new System.Drawing.Point(28, 293);
            LbBkupPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbBkupPeriod.Name = "LbBkupPeriod";
            LbBkupPeriod.Size = new System.Drawing.Size(41, 15);
            LbBkupPeriod.TabIndex = 15;
            LbBkupPeriod.Text = "Period";
            // 
            // BtnCancel
            // 
            BtnCancel.Location = new System.Drawing.Point(250, 336);
            BtnCancel.Margin = new System.Windows.Forms.Padding(2);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(76, 25);
            BtnCancel.TabIndex = 19;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = true;
            BtnCancel.Click += BtnCancel_Click;
            // 
            // BtnOk
            // 
            BtnOk.Location = new System.Drawing.Point(168, 336);
            BtnOk.Margin = new System.Windows.Forms.Padding(2);
            BtnOk.Name = "BtnOk";
            BtnOk.Size = new System.Drawing.Size(76, 25);
            BtnOk.TabIndex = 18;
            BtnOk.Text = "Ok";
            BtnOk.UseVisualStyleBackColor = true;
            BtnOk.Click += BtnOk_Click;
            // 
            // ChkRTL
            // 
            ChkRTL.AutoSize = true;
            ChkRTL.Location = new System.Drawing.Point(28, 49);
            ChkRTL.Margin = new System.Windows.Forms.Padding(2);
            ChkRTL.Name = "ChkRTL";
            ChkRTL.Size = new System.Drawing.Size(205, 19);
            ChkRTL.TabIndex = 3;
            ChkRTL.Text = "Realtime Logging (Service Mode)";
            ChkRTL.UseVisualStyleBackColor = true;
            // 
            // FormSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            ClientSize = new System.Drawing.Size(340, 366);
            Controls.Add(ChkRTL);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(LbBkupPeriod);
            Controls.Add(LbLogPeriod);
            Controls.Add(LbLogLevel);
            Controls.Add(BtnBkupFolder);
            Controls.Add(TxtBkupFolder);
            Controls.Add(LbBkupFolder);
            Controls.Add(LbBkupDays);
            Controls.Add(DecBkupDays);
            Controls.Add(LbBackup);
            Controls.Add(LbLogDays);
            Controls.Add(DecLogDays);
            Controls.Add(CboLogLevel);
            Controls.Add(LbLog);
            Controls.Add(ChkAutoStart);
            Controls.Add(RdoModeConsole);
            Controls.Add(RdoModeService);
            Controls.Add(LbMode);
            EnterKeyAction = GARTEFEN.WildRose.Windows.Forms.WIN_BaseForm.EW_FormAction.PerformClick;
            EnterKeyTargetButton = BtnOk;
            EscKeyAction = GARTEFEN.WildRose.Windows.Forms.WIN_BaseForm.EW_FormAction.PerformClick;
            EscKeyTargetButton = BtnCancel;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSetting";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Setting";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LbBkupDays;
        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecBkupDays;
        private System.Windows.Forms.Label LbBackup;
        private System.Windows.Forms.Label LbLogDays;
        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecLogDays;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboLogLevel;
        private System.Windows.Forms.Label LbLog;
        private System.Windows.Forms.CheckBox ChkAutoStart;
        private System.Windows.Forms.RadioButton RdoModeConsole;
        private System.Windows.Forms.RadioButton RdoModeService;
        private System.Windows.Forms.Label LbMode;
        private System.Windows.Forms.Label LbBkupFolder;
        private System.Windows.Forms.TextBox TxtBkupFolder;
        private System.Windows.Forms.Button BtnBkupFolder;
        private System.Windows.Forms.Label LbLogLevel;
        private System.Windows.Forms.Label LbLogPeriod;
        private System.Windows.Forms.Label LbBkupPeriod;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.CheckBox ChkRTL;
    }
}
