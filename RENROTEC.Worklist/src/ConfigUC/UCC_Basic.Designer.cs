namespace RENROTEC.Worklist.ConfigUC;

partial class UCC_Basic
{
    /// <summary> 
    /// 필수 디자이너 변수입니다.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 사용 중인 모든 리소스를 정리합니다.
    /// </summary>
    /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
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
    /// 디자이너 지원에 필요한 메서드입니다. 
    /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
    /// </summary>
    private void InitializeComponent()
    {
            BtnFolder = new System.Windows.Forms.Button();
            LbFolder = new System.Windows.Forms.Label();
            TxtFolder = new System.Windows.Forms.TextBox();
            LbLogPeriod = new System.Windows.Forms.Label();
            LbLogLevel = new System.Windows.Forms.Label();
            LbLogDays = new System.Windows.Forms.Label();
            DecLogDays = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            CboLogLevel = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbLog = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            DecRetentionDays = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // BtnFolder
            // 
            BtnFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            BtnFolder.Location = new System.Drawing.Point(355, 170);
            BtnFolder.Margin = new System.Windows.Forms.Padding(1);
            BtnFolder.Name = "BtnFolder";
            BtnFolder.Size = new System.Drawing.Size(31, 27);
            BtnFolder.TabIndex = 9;
            BtnFolder.Text = "...";
            BtnFolder.UseVisualStyleBackColor = true;
            BtnFolder.Click += BtnFolder_Click;
            // 
            // LbFolder
            // 
            LbFolder.AutoSize = true;
            LbFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            LbFolder.Location = new System.Drawing.Point(37, 177);
            LbFolder.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            LbFolder.Name = "LbFolder";
            LbFolder.Size = new System.Drawing.Size(47, 19);
            LbFolder.TabIndex = 7;
            LbFolder.Text = "Folder";
            // 
            // TxtFolder
            // 
            TxtFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            TxtFolder.Location = new System.Drawing.Point(88, 171);
            TxtFolder.Margin = new System.Windows.Forms.Padding(1);
            TxtFolder.Name = "TxtFolder";
            TxtFolder.Size = new System.Drawing.Size(260, 25);
            TxtFolder.TabIndex = 8;
            // 
            // LbLogPeriod
            // 
            LbLogPeriod.AutoSize = true;
            LbLogPeriod.Location = new System.Drawing.Point(36, 80);
            LbLogPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogPeriod.Name = "LbLogPeriod";
            LbLogPeriod.Size = new System.Drawing.Size(48, 19);
            LbLogPeriod.TabIndex = 3;
            LbLogPeriod.Text = "Period";
            // 
            // LbLogLevel
            // 
            LbLogLevel.AutoSize = true;
            LbLogLevel.Location = new System.Drawing.Point(44, 46);
            LbLogLevel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogLevel.Name = "LbLogLevel";
            LbLogLevel.Size = new System.Drawing.Size(40, 19);
            LbLogLevel.TabIndex = 1;
            LbLogLevel.Text = "Level";
            // 
            // LbLogDays
            // 
            LbLogDays.AutoSize = true;
            LbLogDays.Location = new System.Drawing.Point(146, 80);
            LbLogDays.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLogDays.Name = "LbLogDays";
            LbLogDays.Size = new System.Drawing.Size(37, 19);
            LbLogDays.TabIndex = 5;
            LbLogDays.Text = "days";
            // 
            // DecLogDays
            // 
            DecLogDays.Double = 0D;
            DecLogDays.Location = new System.Drawing.Point(88, 80);
            DecLogDays.Margin = new System.Windows.Forms.Padding(2);
            DecLogDays.Name = "DecLogDays";
            DecLogDays.Size = new System.Drawing.Size(54, 25);
            DecLogDays.TabIndex = 4;
            DecLogDays.Text = "0";
            DecLogDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CboLogLevel
            // 
            CboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            CboLogLevel.FormattingEnabled = true;
            CboLogLevel.Location = new System.Drawing.Point(88, 46);
            CboLogLevel.Margin = new System.Windows.Forms.Padding(2);
            CboLogLevel.Name = "CboLogLevel";
            CboLogLevel.Size = new System.Drawing.Size(100, 25);
            CboLogLevel.TabIndex = 2;
            // 
            // LbLog
            // 
            LbLog.AutoSize = true;
            LbLog.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            LbLog.Location = new System.Drawing.Point(42, 11);
            LbLog.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLog.Name = "LbLog";
            LbLog.Size = new System.Drawing.Size(72, 21);
            LbLog.TabIndex = 0;
            LbLog.Text = "Logging";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.SubTitle;
            pictureBox1.Location = new System.Drawing.Point(12, 11);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(25, 25);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 17;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.SubTitle;
            pictureBox2.Location = new System.Drawing.Point(13, 137);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(25, 25);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 19;
            pictureBox2.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 129);
            label1.Location = new System.Drawing.Point(43, 137);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(97, 21);
            label1.TabIndex = 6;
            label1.Text = "Incomming";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 206);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(69, 19);
            label2.TabIndex = 10;
            label2.Text = "Retention";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(146, 206);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(37, 19);
            label3.TabIndex = 12;
            label3.Text = "days";
            // 
            // DecRetentionDays
            // 
            DecRetentionDays.Double = 0D;
            DecRetentionDays.Location = new System.Drawing.Point(88, 206);
            DecRetentionDays.Margin = new System.Windows.Forms.Padding(2);
            DecRetentionDays.Name = "DecRetentionDays";
            DecRetentionDays.Size = new System.Drawing.Size(54, 25);
            DecRetentionDays.TabIndex = 11;
            DecRetentionDays.Text = "0";
            DecRetentionDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // UCC_Basic
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(label3);
            Controls.Add(DecRetentionDays);
            Controls.Add(label2);
            Controls.Add(pictureBox2);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(LbLogPeriod);
            Controls.Add(LbLogLevel);
            Controls.Add(LbLogDays);
            Controls.Add(DecLogDays);
            Controls.Add(CboLogLevel);
            Controls.Add(LbLog);
            Controls.Add(BtnFolder);
            Controls.Add(LbFolder);
            Controls.Add(TxtFolder);
            Font = new System.Drawing.Font("맑은 고딕", 10F);
            Name = "UCC_Basic";
            Size = new System.Drawing.Size(410, 460);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    #endregion

    private System.Windows.Forms.Button BtnFolder;
    private System.Windows.Forms.Label LbFolder;
    private System.Windows.Forms.TextBox TxtFolder;
    private System.Windows.Forms.Label LbLogPeriod;
    private System.Windows.Forms.Label LbLogLevel;
    private System.Windows.Forms.Label LbLogDays;
    private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecLogDays;
    private GARTEFEN.WildRose.Windows.Control.WWC_ComboBox CboLogLevel;
    private System.Windows.Forms.Label LbLog;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox DecRetentionDays;
}
