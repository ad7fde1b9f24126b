namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_ECG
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

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            LbDesign = new Label();
            LbStock = new Label();
            CboStock = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbCustom = new Label();
            BtnCustom = new Button();
            TxtCustom = new TextBox();
            LbSpeed = new Label();
            CboSpeed = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            CboLimb = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbLimb = new Label();
            CboChest = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbChest = new Label();
            LbRhythm = new Label();
            CboRh1 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            CboRh2 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            CboRh3 = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            LbDisplay = new Label();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            SuspendLayout();
            // 
            // LbDesign
            // 
            LbDesign.AutoSize = true;
            LbDesign.Font = new Font("맑은 고딕", 12F, FontStyle.Bold);
            LbDesign.Location = new Point(45, 15);
            LbDesign.Margin = new Padding(2, 0, 2, 0);
            LbDesign.Name = "LbDesign";
            LbDesign.Size = new Size(62, 21);
            LbDesign.TabIndex = 0;
            LbDesign.Text = "Design";
            // 
            // LbStock
            // 
            LbStock.AutoSize = true;
            LbStock.Font = new Font("맑은 고딕", 10F);
            LbStock.Location = new Point(39, 49);
            LbStock.Margin = new Padding(2, 0, 2, 0);
            LbStock.Name = "LbStock";
            LbStock.Size = new Size(44, 19);
            LbStock.TabIndex = 1;
            LbStock.Text = "Stock";
            // 
            // CboStock
            // 
            CboStock.DropDownStyle = ComboBoxStyle.DropDownList;
            CboStock.Font = new Font("맑은 고딕", 10F);
            CboStock.FormattingEnabled = true;
            CboStock.Location = new Point(89, 47);
            CboStock.Margin = new Padding(2);
            CboStock.Name = "CboStock";
            CboStock.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGDesign), -1);
            CboStock.Size = new Size(200, 25);
            CboStock.TabIndex = 2;
            // 
            // LbCustom
            // 
            LbCustom.AutoSize = true;
            LbCustom.Font = new Font("맑은 고딕", 10F);
            LbCustom.Location = new Point(26, 79);
            LbCustom.Margin = new Padding(2, 0, 2, 0);
            LbCustom.Name = "LbCustom";
            LbCustom.Size = new Size(57, 19);
            LbCustom.TabIndex = 3;
            LbCustom.Text = "Custom";
            // 
            // BtnCustom
            // 
            BtnCustom.Font = new Font("맑은 고딕", 10F);
            BtnCustom.Location = new Point(353, 78);
            BtnCustom.Margin = new Padding(1);
            BtnCustom.Name = "BtnCustom";
            BtnCustom.Size = new Size(31, 27);
            BtnCustom.TabIndex = 5;
            BtnCustom.Text = "...";
            BtnCustom.UseVisualStyleBackColor = true;
            BtnCustom.Click += BtnCustom_Click;
            // 
            // TxtCustom
            // 
            TxtCustom.Font = new Font("맑은 고딕", 10F);
            TxtCustom.Location = new Point(89, 79);
            TxtCustom.Margin = new Padding(1);
            TxtCustom.Name = "TxtCustom";
            TxtCustom.Size = new Size(260, 25);
            TxtCustom.TabIndex = 4;
            // 
            // LbSpeed
            // 
            LbSpeed.AutoSize = true;
            LbSpeed.Font = new Font("맑은 고딕", 10F);
            LbSpeed.Location = new Point(36, 169);
            LbSpeed.Margin = new Padding(2, 0, 2, 0);
            LbSpeed.Name = "LbSpeed";
            LbSpeed.Size = new Size(47, 19);
            LbSpeed.TabIndex = 7;
            LbSpeed.Text = "Speed";
            // 
            // CboSpeed
            // 
            CboSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            CboSpeed.Font = new Font("맑은 고딕", 10F);
            CboSpeed.FormattingEnabled = true;
            CboSpeed.Location = new Point(89, 169);
            CboSpeed.Margin = new Padding(2);
            CboSpeed.Name = "CboSpeed";
            CboSpeed.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGSpeed), -1);
            CboSpeed.Size = new Size(140, 25);
            CboSpeed.TabIndex = 8;
            // 
            // CboLimb
            // 
            CboLimb.DropDownStyle = ComboBoxStyle.DropDownList;
            CboLimb.Font = new Font("맑은 고딕", 10F);
            CboLimb.FormattingEnabled = true;
            CboLimb.Location = new Point(89, 201);
            CboLimb.Margin = new Padding(2);
            CboLimb.Name = "CboLimb";
            CboLimb.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGGain), -1);
            CboLimb.Size = new Size(140, 25);
            CboLimb.TabIndex = 10;
            // 
            // LbLimb
            // 
            LbLimb.AutoSize = true;
            LbLimb.Font = new Font("맑은 고딕", 10F);
            LbLimb.Location = new Point(44, 201);
            LbLimb.Margin = new Padding(2, 0, 2, 0);
            LbLimb.Name = "LbLimb";
            LbLimb.Size = new Size(39, 19);
            LbLimb.TabIndex = 9;
            LbLimb.Text = "Limb";
            // 
            // CboChest
            // 
            CboChest.DropDownStyle = ComboBoxStyle.DropDownList;
            CboChest.Font = new Font("맑은 고딕", 10F);
            CboChest.FormattingEnabled = true;
            CboChest.Location = new Point(89, 234);
            CboChest.Margin = new Padding(2);
            CboChest.Name = "CboChest";
            CboChest.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGGain), -1);
            CboChest.Size = new Size(140, 25);
            CboChest.TabIndex = 12;
            // 
            // LbChest
            // 
            LbChest.AutoSize = true;
            LbChest.Font = new Font("맑은 고딕", 10F);
            LbChest.Location = new Point(39, 234);
            LbChest.Margin = new Padding(2, 0, 2, 0);
            LbChest.Name = "LbChest";
            LbChest.Size = new Size(44, 19);
            LbChest.TabIndex = 11;
            LbChest.Text = "Chest";
            // 
            // LbRhythm
            // 
            LbRhythm.AutoSize = true;
            LbRhythm.Font = new Font("맑은 고딕", 10F);
            LbRhythm.Location = new Point(25, 267);
            LbRhythm.Margin = new Padding(2, 0, 2, 0);
            LbRhythm.Name = "LbRhythm";
            LbRhythm.Size = new Size(58, 19);
            LbRhythm.TabIndex = 13;
            LbRhythm.Text = "Rhythm";
            // 
            // CboRh1
            // 
            CboRh1.DropDownStyle = ComboBoxStyle.DropDownList;
            CboRh1.Font = new Font("맑은 고딕", 10F);
            CboRh1.FormattingEnabled = true;
            CboRh1.Location = new Point(89, 267);
            CboRh1.Margin = new Padding(2);
            CboRh1.Name = "CboRh1";
            CboRh1.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGLead), -1);
            CboRh1.Size = new Size(70, 25);
            CboRh1.TabIndex = 14;
            // 
            // CboRh2
            // 
            CboRh2.DropDownStyle = ComboBoxStyle.DropDownList;
            CboRh2.Font = new Font("맑은 고딕", 10F);
            CboRh2.FormattingEnabled = true;
            CboRh2.Location = new Point(166, 267);
            CboRh2.Margin = new Padding(2);
            CboRh2.Name = "CboRh2";
            CboRh2.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGLead), -1);
            CboRh2.Size = new Size(70, 25);
            CboRh2.TabIndex = 15;
            // 
            // CboRh3
            // 
            CboRh3.DropDownStyle = ComboBoxStyle.DropDownList;
            CboRh3.Font = new Font("맑은 고딕", 10F);
            CboRh3.FormattingEnabled = true;
            CboRh3.Location = new Point(244, 267);
            CboRh3.Margin = new Padding(2);
            CboRh3.Name = "CboRh3";
            CboRh3.SelectData(default(GARTEFEN.WildRose.WEnum.EW_ECGLead), -1);
            CboRh3.Size = new Size(70, 25);
            CboRh3.TabIndex = 16;
            // 
            // LbDisplay
            // 
            LbDisplay.AutoSize = true;
            LbDisplay.Font = new Font("맑은 고딕", 12F, FontStyle.Bold);
            LbDisplay.Location = new Point(45, 131);
            LbDisplay.Margin = new Padding(2, 0, 2, 0);
            LbDisplay.Name = "LbDisplay";
            LbDisplay.Size = new Size(65, 21);
            LbDisplay.TabIndex = 6;
            LbDisplay.Text = "Display";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.sub_title;
            pictureBox1.Location = new Point(15, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(25, 25);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 17;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = Properties.Resources.sub_title;
            pictureBox2.Location = new Point(15, 131);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(25, 25);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 18;
            pictureBox2.TabStop = false;
            // 
            // CFG_ECG
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(pictureBox2);
            Controls.Add(pictureBox1);
            Controls.Add(LbDisplay);
            Controls.Add(CboRh3);
            Controls.Add(CboRh2);
            Controls.Add(CboRh1);
            Controls.Add(LbRhythm);
            Controls.Add(CboChest);
            Controls.Add(LbChest);
            Controls.Add(CboLimb);
            Controls.Add(LbLimb);
            Controls.Add(CboSpeed);
            Controls.Add(LbSpeed);
            Controls.Add(BtnCustom);
            Controls.Add(TxtCustom);
            Controls.Add(LbCustom);
            Controls.Add(CboStock);
            Controls.Add(LbStock);
            Controls.Add(LbDesign);
            Font = new Font("맑은 고딕", 10F);
            Margin = new Padding(2);
            Name = "CFG_ECG";
            Size = new Size(420, 303);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label LbDesign;
        private Label LbStock;
        private Windows.Control.WWC_ComboBox CboStock;
        private Label LbCustom;
        private Button BtnCustom;
        private TextBox TxtCustom;
        private Label LbSpeed;
        private Windows.Control.WWC_ComboBox CboSpeed;
        private Windows.Control.WWC_ComboBox CboLimb;
        private Label LbLimb;
        private Windows.Control.WWC_ComboBox CboChest;
        private Label LbChest;
        private Label LbRhythm;
        private Windows.Control.WWC_ComboBox CboRh1;
        private Windows.Control.WWC_ComboBox CboRh2;
        private Windows.Control.WWC_ComboBox CboRh3;
        private Label LbDisplay;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
    }
}
