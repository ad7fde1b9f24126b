using GARTEFEN.WildRose.Windows.Forms;

namespace RENROTEC.Worklist.Forms
{
    partial class FrmSetting
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.FlowLayoutPanel PnMenu;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label LbTitle;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnExit;
        private System.Windows.Forms.Panel PnConfig;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnOk;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnCancel;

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

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            PnMenu = new System.Windows.Forms.FlowLayoutPanel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            LbTitle = new System.Windows.Forms.Label();
            BtnExit = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            PnConfig = new System.Windows.Forms.Panel();
            BtnOk = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            BtnCancel = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // PnMenu
            // 
            PnMenu.BackColor = System.Drawing.Color.Transparent;
            PnMenu.Location = new System.Drawing.Point(0, 55);
            PnMenu.Name = "PnMenu";
            PnMenu.Size = new System.Drawing.Size(120, 470);
            PnMenu.TabIndex = 2;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.PngSetting;
            pictureBox1.Location = new System.Drawing.Point(13, 6);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(42, 42);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 1;
            pictureBox1.TabStop = false;
            // 
            // LbTitle
            // 
            LbTitle.AutoSize = true;
            LbTitle.Font = new System.Drawing.Font("Impact", 22F);
            LbTitle.ForeColor = System.Drawing.Color.FromArgb(84, 84, 84);
            LbTitle.Location = new System.Drawing.Point(60, 8);
            LbTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbTitle.Name = "LbTitle";
            LbTitle.Size = new System.Drawing.Size(104, 37);
            LbTitle.TabIndex = 0;
            LbTitle.Text = "CONFIG";
            // 
            // BtnExit
            // 
            BtnExit.AutoSize = true;
            BtnExit.BackColor = System.Drawing.Color.Transparent;
            BtnExit.FlatAppearance.BorderSize = 0;
            BtnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtnExit.HoverImage = Properties.Resources.BtnTopExit_On;
            BtnExit.Location = new System.Drawing.Point(490, 6);
            BtnExit.Name = "BtnExit";
            BtnExit.NormalImage = Properties.Resources.BtnTopExit;
            BtnExit.Size = new System.Drawing.Size(51, 39);
            BtnExit.TabIndex = 1;
            BtnExit.Text = "X";
            BtnExit.UseVisualStyleBackColor = false;
            BtnExit.Click += BtnExit_Click;
            // 
            // PnConfig
            // 
            PnConfig.AutoScroll = true;
            PnConfig.BackColor = System.Drawing.Color.Gainsboro;
            PnConfig.Location = new System.Drawing.Point(120, 55);
            PnConfig.Name = "PnConfig";
            PnConfig.Size = new System.Drawing.Size(430, 470);
            PnConfig.TabIndex = 3;
            // 
            // BtnOk
            // 
            BtnOk.AutoSize = true;
            BtnOk.BackColor = System.Drawing.Color.Transparent;
            BtnOk.FlatAppearance.BorderSize = 0;
            BtnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtnOk.HoverImage = Properties.Resources.BtnOk_On;
            BtnOk.Location = new System.Drawing.Point(251, 537);
            BtnOk.Name = "BtnOk";
            BtnOk.NormalImage = Properties.Resources.BtnOk;
            BtnOk.Size = new System.Drawing.Size(136, 55);
            BtnOk.TabIndex = 4;
            BtnOk.Text = "Ok";
            BtnOk.UseVisualStyleBackColor = false;
            BtnOk.Click += BtnOk_Click;
            // 
            // BtnCancel
            // 
            BtnCancel.AutoSize = true;
            BtnCancel.BackColor = System.Drawing.Color.Transparent;
            BtnCancel.FlatAppearance.BorderSize = 0;
            BtnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtnCancel.HoverImage = Properties.Resources.BtnCancel_On;
            BtnCancel.Location = new System.Drawing.Point(396, 537);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.NormalImage = Properties.Resources.BtnCancel;
            BtnCancel.Size = new System.Drawing.Size(137, 55);
            BtnCancel.TabIndex = 5;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = false;
            // 
            // FrmSetting
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = System.Drawing.Color.White;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(550, 600);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(PnConfig);
            Controls.Add(BtnExit);
            Controls.Add(LbTitle);
            Controls.Add(pictureBox1);
            Controls.Add(PnMenu);
            EnterKeyAction = WIN_BaseForm.EW_FormAction.DialogClose_Return____CancelKey;
            EscKeyAction = WIN_BaseForm.EW_FormAction.DialogClose_Return____CancelKey;
            Font = new System.Drawing.Font("맑은 고딕", 10F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FrmSetting";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Setting";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
