namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_DICOM
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            LbRemoteAE = new Label();
            TxtRemoteAE = new TextBox();
            LbRemoteHost = new Label();
            TxtRemoteHost = new TextBox();
            LbRemotePort = new Label();
            DecRemotePort = new Windows.Control.WWC_DecimalBox();
            LbLocalAE = new Label();
            TxtLocalAE = new TextBox();
            LbModalitySC = new Label();
            TxtModalitySC = new TextBox();
            ChkCompress = new CheckBox();
            ChkBackup = new CheckBox();
            ChkDicomECG = new CheckBox();
            LbGeneration = new Label();
            DecResize = new Windows.Control.WWC_DecimalBox();
            LbResize = new Label();
            DecQuality = new Windows.Control.WWC_DecimalBox();
            LbQuality = new Label();
            LbPACS = new Label();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            BtnEcho = new Button();
            ChkCustomModality = new CheckBox();
            LbModalityECG = new Label();
            TxtModalityECG = new TextBox();
            pictureBox3 = new PictureBox();
            label2 = new Label();
            label1 = new Label();
            label3 = new Label();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            SuspendLayout();
            // 
            // LbRemoteAE
            // 
            LbRemoteAE.AutoSize = true;
            LbRemoteAE.Font = new Font("맑은 고딕", 10F);
            LbRemoteAE.Location = new Point(25, 162);
            LbRemoteAE.Margin = new Padding(1, 0, 1, 0);
            LbRemoteAE.Name = "LbRemoteAE";
            LbRemoteAE.Size = new Size(78, 19);
            LbRemoteAE.TabIndex = 8;
            LbRemoteAE.Text = "Remote AE";
            // 
            // TxtRemoteAE
            // 
            TxtRemoteAE.Font = new Font("맑은 고딕", 10F);
            TxtRemoteAE.Location = new Point(109, 162);
            TxtRemoteAE.Margin = new Padding(1);
            TxtRemoteAE.Name = "TxtRemoteAE";
            TxtRemoteAE.Size = new Size(120, 25);
            TxtRemoteAE.TabIndex = 9;
            // 
            // LbRemoteHost
            // 
            LbRemoteHost.AutoSize = true;
            LbRemoteHost.Font = new Font("맑은 고딕", 10F);
            LbRemoteHost.Location = new Point(12, 195);
            LbRemoteHost.Margin = new Padding(1, 0, 1, 0);
            LbRemoteHost.Name = "LbRemoteHost";
            LbRemoteHost.Size = new Size(91, 19);
            LbRemoteHost.TabIndex = 10;
            LbRemoteHost.Text = "Remote Host";
            // 
            // TxtRemoteHost
            // 
            TxtRemoteHost.Font = new Font("맑은 고딕", 10F);
            TxtRemoteHost.Location = new Point(109, 195);
            TxtRemoteHost.Margin = new Padding(1);
            TxtRemoteHost.Name = "TxtRemoteHost";
            TxtRemoteHost.Size = new Size(120, 25);
            TxtRemoteHost.TabIndex = 11;
            // 
            // LbRemotePort
            // 
            LbRemotePort.AutoSize = true;
            LbRemotePort.Font = new Font("맑은 고딕", 10F);
            LbRemotePort.Location = new Point(268, 195);
            LbRemotePort.Margin = new Padding(1, 0, 1, 0);
            LbRemotePort.Name = "LbRemotePort";
            LbRemotePort.Size = new Size(35, 19);
            LbRemotePort.TabIndex = 12;
            LbRemotePort.Text = "Port";
            // 
            // DecRemotePort
            // 
            DecRemotePort.Double = 0D;
            DecRemotePort.Font = new Font("맑은 고딕", 10F);
            DecRemotePort.Location = new Point(310, 195);
            DecRemotePort.Margin = new Padding(1);
            DecRemotePort.Name = "DecRemotePort";
            DecRemotePort.Size = new Size(70, 25);
            DecRemotePort.TabIndex = 13;
            DecRemotePort.Text = "0";
            DecRemotePort.TextAlign = HorizontalAlignment.Right;
            // 
            // LbLocalAE
            // 
            LbLocalAE.AutoSize = true;
            LbLocalAE.Font = new Font("맑은 고딕", 10F);
            LbLocalAE.Location = new Point(41, 228);
            LbLocalAE.Margin = new Padding(1, 0, 1, 0);
            LbLocalAE.Name = "LbLocalAE";
            LbLocalAE.Size = new Size(62, 19);
            LbLocalAE.TabIndex = 14;
            LbLocalAE.Text = "Local AE";
            // 
            // TxtLocalAE
            // 
            TxtLocalAE.Font = new Font("맑은 고딕", 10F);
            TxtLocalAE.Location = new Point(109, 228);
            TxtLocalAE.Margin = new Padding(1);
            TxtLocalAE.Name = "TxtLocalAE";
            TxtLocalAE.Size = new Size(120, 25);
            TxtLocalAE.TabIndex = 15;
            // 
            // LbModalitySC
            // 
            LbModalitySC.AutoSize = true;
            LbModalitySC.Font = new Font("맑은 고딕", 10F);
            LbModalitySC.Location = new Point(25, 380);
            LbModalitySC.Margin = new Padding(1, 0, 1, 0);
            LbModalitySC.Name = "LbModalitySC";
            LbModalitySC.Size = new Size(128, 19);
            LbModalitySC.TabIndex = 20;
            LbModalitySC.Text = "Secondary Capture";
            // 
            // TxtModalitySC
            // 
            TxtModalitySC.Font = new Font("맑은 고딕", 10F);
            TxtModalitySC.Location = new Point(159, 380);
            TxtModalitySC.Margin = new Padding(1);
            TxtModalitySC.Name = "TxtModalitySC";
            TxtModalitySC.Size = new Size(70, 25);
            TxtModalitySC.TabIndex = 21;
            // 
            // ChkCompress
            // 
            ChkCompress.AutoSize = true;
            ChkCompress.Font = new Font("맑은 고딕", 10F);
            ChkCompress.Location = new Point(45, 81);
            ChkCompress.Margin = new Padding(2);
            ChkCompress.Name = "ChkCompress";
            ChkCompress.Size = new Size(151, 23);
            ChkCompress.TabIndex = 5;
            ChkCompress.Text = "Compression (JPEG)";
            ChkCompress.UseVisualStyleBackColor = true;
            // 
            // ChkBackup
            // 
            ChkBackup.AutoSize = true;
            ChkBackup.Font = new Font("맑은 고딕", 10F);
            ChkBackup.Location = new Point(109, 265);
            ChkBackup.Margin = new Padding(1);
            ChkBackup.Name = "ChkBackup";
            ChkBackup.Size = new Size(139, 23);
            ChkBackup.TabIndex = 16;
            ChkBackup.Text = "Backup on Failure";
            ChkBackup.UseVisualStyleBackColor = true;
            // 
            // ChkDicomECG
            // 
            ChkDicomECG.AutoSize = true;
            ChkDicomECG.Font = new Font("맑은 고딕", 10F);
            ChkDicomECG.Location = new Point(236, 81);
            ChkDicomECG.Margin = new Padding(1);
            ChkDicomECG.Name = "ChkDicomECG";
            ChkDicomECG.Size = new Size(106, 23);
            ChkDicomECG.TabIndex = 6;
            ChkDicomECG.Text = "DICOM ECG";
            ChkDicomECG.UseVisualStyleBackColor = true;
            // 
            // LbGeneration
            // 
            LbGeneration.AutoSize = true;
            LbGeneration.Font = new Font("맑은 고딕", 12F, FontStyle.Bold);
            LbGeneration.Location = new Point(45, 15);
            LbGeneration.Margin = new Padding(2, 0, 2, 0);
            LbGeneration.Name = "LbGeneration";
            LbGeneration.Size = new Size(95, 21);
            LbGeneration.TabIndex = 0;
            LbGeneration.Text = "Generation";
            // 
            // DecResize
            // 
            DecResize.Double = 0D;
            DecResize.Font = new Font("맑은 고딕", 10F);
            DecResize.Location = new Point(310, 49);
            DecResize.Margin = new Padding(2);
            DecResize.Name = "DecResize";
            DecResize.Size = new Size(70, 25);
            DecResize.TabIndex = 4;
            DecResize.Text = "0";
            DecResize.TextAlign = HorizontalAlignment.Right;
            // 
            // LbResize
            // 
            LbResize.AutoSize = true;
            LbResize.Font = new Font("맑은 고딕", 10F);
            LbResize.Location = new Point(214, 50);
            LbResize.Margin = new Padding(2, 0, 2, 0);
            LbResize.Name = "LbResize";
            LbResize.Size = new Size(89, 19);
            LbResize.TabIndex = 3;
            LbResize.Text = "Resize Width";
            // 
            // DecQuality
            // 
            DecQuality.Double = 0D;
            DecQuality.Font = new Font("맑은 고딕", 10F);
            DecQuality.Location = new Point(109, 49);
            DecQuality.Margin = new Padding(2);
            DecQuality.Name = "DecQuality";
            DecQuality.Size = new Size(70, 25);
            DecQuality.TabIndex = 2;
            DecQuality.Text = "0";
            DecQuality.TextAlign = HorizontalAlignment.Right;
            // 
            // LbQuality
            // 
            LbQuality.AutoSize = true;
            LbQuality.Font = new Font("맑은 고딕", 10F);
            LbQuality.Location = new Point(50, 49);
            LbQuality.Margin = new Padding(2, 0, 2, 0);
            LbQuality.Name = "LbQuality";
            LbQuality.Size = new Size(53, 19);
            LbQuality.TabIndex = 1;
            LbQuality.Text = "Quality";
            // 
            // LbPACS
            // 
            LbPACS.AutoSize = true;
            LbPACS.Font = new Font("맑은 고딕", 12F, FontStyle.Bold);
            LbPACS.Location = new Point(45, 128);
            LbPACS.Margin = new Padding(2, 0, 2, 0);
            LbPACS.Name = "LbPACS";
            LbPACS.Size = new Size(108, 21);
            LbPACS.TabIndex = 7;
            LbPACS.Text = "Transmission";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.sub_title;
            pictureBox1.Location = new Point(15, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(25, 25);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 20;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.sub_title;
            pictureBox2.Location = new Point(15, 128);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(25, 25);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 21;
            pictureBox2.TabStop = false;
            // 
            // BtnEcho
            // 
            BtnEcho.Location = new Point(305, 249);
            BtnEcho.Name = "BtnEcho";
            BtnEcho.Size = new Size(75, 39);
            BtnEcho.TabIndex = 17;
            BtnEcho.Text = "Echo";
            BtnEcho.UseVisualStyleBackColor = true;
            BtnEcho.Click += BtnEcho_Click;
            // 
            // ChkCustomModality
            // 
            ChkCustomModality.AutoSize = true;
            ChkCustomModality.Location = new Point(45, 352);
            ChkCustomModality.Name = "ChkCustomModality";
            ChkCustomModality.Size = new Size(195, 23);
            ChkCustomModality.TabIndex = 19;
            ChkCustomModality.Text = "Use custom modality code";
            ChkCustomModality.UseVisualStyleBackColor = true;
            ChkCustomModality.CheckedChanged += ChkCustomModality_CheckedChanged;
            // 
            // LbModalityECG
            // 
            LbModalityECG.AutoSize = true;
            LbModalityECG.Font = new Font("맑은 고딕", 10F);
            LbModalityECG.Location = new Point(38, 413);
            LbModalityECG.Margin = new Padding(1, 0, 1, 0);
            LbModalityECG.Name = "LbModalityECG";
            LbModalityECG.Size = new Size(115, 19);
            LbModalityECG.TabIndex = 23;
            LbModalityECG.Text = "Twelve Lead ECG";
            // 
            // TxtModalityECG
            // 
            TxtModalityECG.Font = new Font("맑은 고딕", 10F);
            TxtModalityECG.Location = new Point(160, 413);
            TxtModalityECG.Margin = new Padding(1);
            TxtModalityECG.Name = "TxtModalityECG";
            TxtModalityECG.Size = new Size(70, 25);
            TxtModalityECG.TabIndex = 24;
            // 
            // pictureBox3
            // 
            pictureBox3.Image = Properties.Resources.sub_title;
            pictureBox3.Location = new Point(15, 318);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(25, 25);
            pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 26;
            pictureBox3.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("맑은 고딕", 12F, FontStyle.Bold);
            label2.Location = new Point(45, 318);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(122, 21);
            label2.TabIndex = 18;
            label2.Text = "Modality Code";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("맑은 고딕", 10F);
            label1.Location = new Point(236, 383);
            label1.Margin = new Padding(1, 0, 1, 0);
            label1.Name = "label1";
            label1.Size = new Size(94, 19);
            label1.TabIndex = 22;
            label1.Text = "( default: SC )";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("맑은 고딕", 10F);
            label3.Location = new Point(236, 416);
            label3.Margin = new Padding(1, 0, 1, 0);
            label3.Name = "label3";
            label3.Size = new Size(103, 19);
            label3.TabIndex = 25;
            label3.Text = "( default: ECG )";
            // 
            // CFG_DICOM
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(pictureBox3);
            Controls.Add(label2);
            Controls.Add(LbModalityECG);
            Controls.Add(TxtModalityECG);
            Controls.Add(ChkCustomModality);
            Controls.Add(BtnEcho);
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(LbPACS);
            Controls.Add(DecResize);
            Controls.Add(LbResize);
            Controls.Add(DecQuality);
            Controls.Add(LbQuality);
            Controls.Add(LbGeneration);
            Controls.Add(ChkDicomECG);
            Controls.Add(ChkBackup);
            Controls.Add(ChkCompress);
            Controls.Add(LbLocalAE);
            Controls.Add(TxtLocalAE);
            Controls.Add(LbModalitySC);
            Controls.Add(TxtModalitySC);
            Controls.Add(LbRemoteAE);
            Controls.Add(TxtRemoteAE);
            Controls.Add(LbRemoteHost);
            Controls.Add(TxtRemoteHost);
            Controls.Add(LbRemotePort);
            Controls.Add(DecRemotePort);
            Font = new Font("맑은 고딕", 10F);
            Margin = new Padding(2);
            Name = "CFG_DICOM";
            Size = new Size(420, 451);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private Label LbRemoteAE;
        private TextBox TxtRemoteAE;
        private Label LbRemoteHost;
        private TextBox TxtRemoteHost;
        private Label LbRemotePort;
        private Windows.Control.WWC_DecimalBox DecRemotePort;
        private Label LbLocalAE;
        private TextBox TxtLocalAE;
        private Label LbModalitySC;
        private TextBox TxtModalitySC;
        private CheckBox ChkCompress;
        private CheckBox ChkBackup;
        private CheckBox ChkDicomECG;
        private Label LbGeneration;
        private Windows.Control.WWC_DecimalBox DecResize;
        private Label LbResize;
        private Windows.Control.WWC_DecimalBox DecQuality;
        private Label LbQuality;
        private Label LbPACS;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Button BtnEcho;
        private CheckBox ChkCustomModality;
        private Label LbModalityECG;
        private TextBox TxtModalityECG;
        private PictureBox pictureBox3;
        private Label label2;
        private Label label1;
        private Label label3;
    }
}
