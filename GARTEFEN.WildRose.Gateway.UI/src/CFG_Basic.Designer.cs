namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_Basic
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            TxtName = new System.Windows.Forms.TextBox();
            LbName = new System.Windows.Forms.Label();
            LbDay = new System.Windows.Forms.Label();
            DecPeriod = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            LbBackup = new System.Windows.Forms.Label();
            LbGateway = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            CboOutboundTp = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbFolder = new System.Windows.Forms.Label();
            BtnFolder = new System.Windows.Forms.Button();
            TxtFolder = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // TxtName
            // 
            TxtName.Font = new System.Drawing.Font("맑은 고딕", 10F);
            TxtName.Location = new System.Drawing.Point(94, 51);
            TxtName.Margin = new System.Windows.Forms.Padding(1);
            TxtName.Name = "TxtName";
            TxtName.Size = new System.Drawing.Size(260, 25);
            TxtName.TabIndex = 2;
            // 
            // LbName
            // 
            LbName.AutoSize = true;
            LbName.Font = new System.Drawing.Font("맑은 고딕", 10F);
            LbName.Location = new System.Drawing.Point(39, 52);
            LbName.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            LbName.Name = "LbName";
            LbName.Size = new System.Drawing.Size(46, 19);
            LbName.TabIndex = 1;
            LbName.Text = "Name";
            // 
            // LbDay
            // 
            LbDay.AutoSize = true;
            LbDay.Font = new System.Drawing.Font("맑은 고딕", 10F);
            LbDay.Location = new System.Drawing.Point(169, 85);
            LbDay.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbDay.Name = "LbDay";
            LbDay.Size = new System.Drawing.Size(37, 19);
            LbDay.TabIndex = 5;
            LbDay.Text = "days";
            // 
            // DecPeriod
            // 
            DecPeriod.Double = 0D;
            DecPeriod.Font = new System.Drawing.Font("맑은 고딕", 10F);
            DecPeriod.Location = new System.Drawing.Point(94, 84);
            DecPeriod.Margin = new System.Windows.Forms.Padding(2);
            DecPeriod.Name = "DecPeriod";
            DecPeriod.Size = new System.Drawing.Size(70, 25);
            DecPeriod.TabIndex = 4;
            DecPeriod.Text = "0";
            DecPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LbBackup
            // 
            LbBackup.AutoSize = true;
            LbBackup.Font = new System.Drawing.Font("맑은 고딕", 10F);
            LbBackup.Location = new System.Drawing.Point(31, 84);
            LbBackup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbBackup.Name = "LbBackup";
            LbBackup.Size = new System.Drawing.Size(54, 19);
            LbBackup.TabIndex = 3;
            LbBackup.Text = "Backup";
            // 
            // LbGateway
            // 
            LbGateway.AutoSize = true;
            LbGateway.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold);
            LbGateway.Location = new System.Drawing.Point(45, 15);
            LbGateway.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbGateway.Name = "LbGateway";
            LbGateway.Size = new System.Drawing.Size(77, 21);
            LbGateway.TabIndex = 0;
            LbGateway.Text = "Gateway";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = GARTEFEN.WildRose.Gateway.UI.Properties.Resources.sub_title;
            pictureBox1.Location = new System.Drawing.Point(15, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(25, 25);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = GARTEFEN.WildRose.Gateway.UI.Properties.Resources.sub_title;
            pictureBox2.Location = new System.Drawing.Point(15, 144);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(25, 25);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 8;
            pictureBox2.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(45, 144);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 21);
            label1.TabIndex = 6;
            label1.Text = "Outbound";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(47, 177);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(38, 19);
            label2.TabIndex = 7;
            label2.Text = "Type";
            // 
            // CboOutboundTp
            // 
            CboOutboundTp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CboOutboundTp.FormattingEnabled = true;
            CboOutboundTp.Location = new System.Drawing.Point(94, 177);
            CboOutboundTp.Name = "CboOutboundTp";
            CboOutboundTp.Size = new System.Drawing.Size(121, 25);
            CboOutboundTp.TabIndex = 8;
            CboOutboundTp.SelectedIndexChanged += CboOutboundTp_SelectedIndexChanged;
            // 
            // LbFolder
            // 
            LbFolder.AutoSize = true;
            LbFolder.Location = new System.Drawing.Point(38, 210);
            LbFolder.Name = "LbFolder";
            LbFolder.Size = new System.Drawing.Size(47, 19);
            LbFolder.TabIndex = 9;
            LbFolder.Text = "Folder";
            // 
            // BtnFolder
            // 
            BtnFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            BtnFolder.Location = new System.Drawing.Point(361, 209);
            BtnFolder.Margin = new System.Windows.Forms.Padding(1);
            BtnFolder.Name = "BtnFolder";
            BtnFolder.Size = new System.Drawing.Size(31, 27);
            BtnFolder.TabIndex = 11;
            BtnFolder.Text = "...";
            BtnFolder.UseVisualStyleBackColor = true;
            BtnFolder.Click += BtnFolder_Click;
            // 
            // TxtFolder
            // 
            TxtFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            TxtFolder.Location = new System.Drawing.Point(94, 210);
            TxtFolder.Margin = new System.Windows.Forms.Padding(1);
            TxtFolder.Name = "TxtFolder";
            TxtFolder.Size = new System.Drawing.Size(260, 25);
            TxtFolder.TabIndex = 10;
            // 
            // CFG_Basic
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(BtnFolder);
            Controls.Add(TxtFolder);
            Controls.Add(LbFolder);
            Controls.Add(CboOutboundTp);
            Controls.Add(label2);
            Controls.Add(pictureBox2);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(LbGateway);
            Controls.Add(LbDay);
            Controls.Add(DecPeriod);
            Controls.Add(LbBackup);
            Controls.Add(TxtName);
            Controls.Add(LbName);
            Font = new System.Drawing.Font("맑은 고딕", 10F);
            Margin = new System.Windows.Forms.Padding(2);
            Name = "CFG_Basic";
            Size = new System.Drawing.Size(420, 249);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox TxtName;
        private System.Windows.Forms.Label LbName;
        private System.Windows.Forms.Label LbDay;
        private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecPeriod;
        private System.Windows.Forms.Label LbBackup;
        private System.Windows.Forms.Label LbGateway;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboOutboundTp;
        private System.Windows.Forms.Label LbFolder;
        private System.Windows.Forms.Button BtnFolder;
        private System.Windows.Forms.TextBox TxtFolder;
    }
}
