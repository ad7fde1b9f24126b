namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_MetaPolling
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
            this.LbType = new System.Windows.Forms.Label();
            this.CboBundle = new GARTEFEN.WildRose.Windows.Control.WWC_ComboBox();
            this.LbNext = new System.Windows.Forms.Label();
            this.DecBundle = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbSec3 = new System.Windows.Forms.Label();
            this.CboFilter = new System.Windows.Forms.ComboBox();
            this.LbWait = new System.Windows.Forms.Label();
            this.DecWait = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbSec2 = new System.Windows.Forms.Label();
            this.DecInterval = new GARTEFEN.WildRose.Windows.Control.WWC_DecimalBox();
            this.LbFilter = new System.Windows.Forms.Label();
            this.TxtPWD = new System.Windows.Forms.TextBox();
            this.LbPWD = new System.Windows.Forms.Label();
            this.TxtID = new System.Windows.Forms.TextBox();
            this.LbID = new System.Windows.Forms.Label();
            this.BtnFolder = new System.Windows.Forms.Button();
            this.LbFolder = new System.Windows.Forms.Label();
            this.TxtFolder = new System.Windows.Forms.TextBox();
            this.LbSec = new System.Windows.Forms.Label();
            this.LbInterval = new System.Windows.Forms.Label();
            this.CboMeta = new System.Windows.Forms.ComboBox();
            this.LbMeta = new System.Windows.Forms.Label();
            this.Bundle = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.LbPolling = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // LbType
            // 
            this.LbType.AutoSize = true;
            this.LbType.Location = new System.Drawing.Point(43, 305);
            this.LbType.Name = "LbType";
            this.LbType.Size = new System.Drawing.Size(38, 19);
            this.LbType.TabIndex = 20;
            this.LbType.Text = "Type";
            // 
            // CboBundle
            // 
            this.CboBundle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboBundle.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.CboBundle.FormattingEnabled = true;
            this.CboBundle.Location = new System.Drawing.Point(85, 305);
            this.CboBundle.Margin = new System.Windows.Forms.Padding(2);
            this.CboBundle.Name = "CboBundle";
            this.CboBundle.Size = new System.Drawing.Size(120, 25);
            this.CboBundle.TabIndex = 21;
            // 
            // LbNext
            // 
            this.LbNext.AutoSize = true;
            this.LbNext.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbNext.Location = new System.Drawing.Point(26, 338);
            this.LbNext.Name = "LbNext";
            this.LbNext.Size = new System.Drawing.Size(55, 19);
            this.LbNext.TabIndex = 22;
            this.LbNext.Text = "Interval";
            // 
            // DecBundle
            // 
            this.DecBundle.Double = 0D;
            this.DecBundle.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecBundle.Location = new System.Drawing.Point(85, 338);
            this.DecBundle.Margin = new System.Windows.Forms.Padding(2);
            this.DecBundle.Name = "DecBundle";
            this.DecBundle.Size = new System.Drawing.Size(70, 25);
            this.DecBundle.TabIndex = 23;
            this.DecBundle.Text = "0";
            this.DecBundle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LbSec3
            // 
            this.LbSec3.AutoSize = true;
            this.LbSec3.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbSec3.Location = new System.Drawing.Point(161, 338);
            this.LbSec3.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbSec3.Name = "LbSec3";
            this.LbSec3.Size = new System.Drawing.Size(34, 19);
            this.LbSec3.TabIndex = 24;
            this.LbSec3.Text = " sec";
            // 
            // CboFilter
            // 
            this.CboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFilter.FormattingEnabled = true;
            this.CboFilter.Location = new System.Drawing.Point(85, 184);
            this.CboFilter.Name = "CboFilter";
            this.CboFilter.Size = new System.Drawing.Size(120, 25);
            this.CboFilter.TabIndex = 15;
            // 
            // LbWait
            // 
            this.LbWait.AutoSize = true;
            this.LbWait.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbWait.Location = new System.Drawing.Point(44, 85);
            this.LbWait.Name = "LbWait";
            this.LbWait.Size = new System.Drawing.Size(37, 19);
            this.LbWait.TabIndex = 4;
            this.LbWait.Text = "Wait";
            // 
            // DecWait
            // 
            this.DecWait.Double = 0D;
            this.DecWait.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecWait.Location = new System.Drawing.Point(85, 85);
            this.DecWait.Margin = new System.Windows.Forms.Padding(2);
            this.DecWait.Name = "DecWait";
            this.DecWait.Size = new System.Drawing.Size(70, 25);
            this.DecWait.TabIndex = 5;
            this.DecWait.Text = "0";
            this.DecWait.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LbSec2
            // 
            this.LbSec2.AutoSize = true;
            this.LbSec2.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbSec2.Location = new System.Drawing.Point(161, 85);
            this.LbSec2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbSec2.Name = "LbSec2";
            this.LbSec2.Size = new System.Drawing.Size(146, 19);
            this.LbSec2.TabIndex = 6;
            this.LbSec2.Text = "sec (0 means no wait)";
            // 
            // DecInterval
            // 
            this.DecInterval.Double = 0D;
            this.DecInterval.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.DecInterval.Location = new System.Drawing.Point(85, 51);
            this.DecInterval.Margin = new System.Windows.Forms.Padding(2);
            this.DecInterval.Name = "DecInterval";
            this.DecInterval.Size = new System.Drawing.Size(70, 25);
            this.DecInterval.TabIndex = 2;
            this.DecInterval.Text = "0";
            this.DecInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // LbFilter
            // 
            this.LbFilter.AutoSize = true;
            this.LbFilter.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbFilter.Location = new System.Drawing.Point(42, 184);
            this.LbFilter.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbFilter.Name = "LbFilter";
            this.LbFilter.Size = new System.Drawing.Size(39, 19);
            this.LbFilter.TabIndex = 14;
            this.LbFilter.Text = "Filter";
            // 
            // TxtPWD
            // 
            this.TxtPWD.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.TxtPWD.Location = new System.Drawing.Point(261, 150);
            this.TxtPWD.Margin = new System.Windows.Forms.Padding(1);
            this.TxtPWD.Name = "TxtPWD";
            this.TxtPWD.PasswordChar = '*';
            this.TxtPWD.Size = new System.Drawing.Size(120, 25);
            this.TxtPWD.TabIndex = 13;
            // 
            // LbPWD
            // 
            this.LbPWD.AutoSize = true;
            this.LbPWD.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbPWD.Location = new System.Drawing.Point(217, 150);
            this.LbPWD.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbPWD.Name = "LbPWD";
            this.LbPWD.Size = new System.Drawing.Size(40, 19);
            this.LbPWD.TabIndex = 12;
            this.LbPWD.Text = "PWD";
            // 
            // TxtID
            // 
            this.TxtID.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.TxtID.Location = new System.Drawing.Point(85, 150);
            this.TxtID.Margin = new System.Windows.Forms.Padding(1);
            this.TxtID.Name = "TxtID";
            this.TxtID.Size = new System.Drawing.Size(120, 25);
            this.TxtID.TabIndex = 11;
            // 
            // LbID
            // 
            this.LbID.AutoSize = true;
            this.LbID.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbID.Location = new System.Drawing.Point(58, 151);
            this.LbID.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbID.Name = "LbID";
            this.LbID.Size = new System.Drawing.Size(23, 19);
            this.LbID.TabIndex = 10;
            this.LbID.Text = "ID";
            // 
            // BtnFolder
            // 
            this.BtnFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.BtnFolder.Location = new System.Drawing.Point(350, 116);
            this.BtnFolder.Margin = new System.Windows.Forms.Padding(1);
            this.BtnFolder.Name = "BtnFolder";
            this.BtnFolder.Size = new System.Drawing.Size(31, 27);
            this.BtnFolder.TabIndex = 9;
            this.BtnFolder.Text = "...";
            this.BtnFolder.UseVisualStyleBackColor = true;
            this.BtnFolder.Click += new System.EventHandler(this.BtnFolder_Click);
            // 
            // LbFolder
            // 
            this.LbFolder.AutoSize = true;
            this.LbFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbFolder.Location = new System.Drawing.Point(34, 118);
            this.LbFolder.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbFolder.Name = "LbFolder";
            this.LbFolder.Size = new System.Drawing.Size(47, 19);
            this.LbFolder.TabIndex = 7;
            this.LbFolder.Text = "Folder";
            // 
            // TxtFolder
            // 
            this.TxtFolder.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.TxtFolder.Location = new System.Drawing.Point(85, 117);
            this.TxtFolder.Margin = new System.Windows.Forms.Padding(1);
            this.TxtFolder.Name = "TxtFolder";
            this.TxtFolder.Size = new System.Drawing.Size(260, 25);
            this.TxtFolder.TabIndex = 8;
            // 
            // LbSec
            // 
            this.LbSec.AutoSize = true;
            this.LbSec.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbSec.Location = new System.Drawing.Point(161, 51);
            this.LbSec.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbSec.Name = "LbSec";
            this.LbSec.Size = new System.Drawing.Size(29, 19);
            this.LbSec.TabIndex = 3;
            this.LbSec.Text = "sec";
            // 
            // LbInterval
            // 
            this.LbInterval.AutoSize = true;
            this.LbInterval.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbInterval.Location = new System.Drawing.Point(26, 51);
            this.LbInterval.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbInterval.Name = "LbInterval";
            this.LbInterval.Size = new System.Drawing.Size(55, 19);
            this.LbInterval.TabIndex = 1;
            this.LbInterval.Text = "Interval";
            // 
            // CboMeta
            // 
            this.CboMeta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboMeta.FormattingEnabled = true;
            this.CboMeta.Location = new System.Drawing.Point(85, 218);
            this.CboMeta.Name = "CboMeta";
            this.CboMeta.Size = new System.Drawing.Size(120, 25);
            this.CboMeta.TabIndex = 18;
            // 
            // LbMeta
            // 
            this.LbMeta.AutoSize = true;
            this.LbMeta.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.LbMeta.Location = new System.Drawing.Point(29, 218);
            this.LbMeta.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.LbMeta.Name = "LbMeta";
            this.LbMeta.Size = new System.Drawing.Size(52, 19);
            this.LbMeta.TabIndex = 17;
            this.LbMeta.Text = "Clinical";
            // 
            // Bundle
            // 
            this.Bundle.AutoSize = true;
            this.Bundle.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold);
            this.Bundle.Location = new System.Drawing.Point(45, 272);
            this.Bundle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Bundle.Name = "Bundle";
            this.Bundle.Size = new System.Drawing.Size(63, 21);
            this.Bundle.TabIndex = 19;
            this.Bundle.Text = "Bundle";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::GARTEFEN.WildRose.Gateway.UI.Properties.Resources.sub_title;
            this.pictureBox3.Location = new System.Drawing.Point(15, 272);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(25, 25);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 45;
            this.pictureBox3.TabStop = false;
            // 
            // LbPolling
            // 
            this.LbPolling.AutoSize = true;
            this.LbPolling.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold);
            this.LbPolling.Location = new System.Drawing.Point(45, 15);
            this.LbPolling.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LbPolling.Name = "LbPolling";
            this.LbPolling.Size = new System.Drawing.Size(62, 21);
            this.LbPolling.TabIndex = 0;
            this.LbPolling.Text = "Polling";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::GARTEFEN.WildRose.Gateway.UI.Properties.Resources.sub_title;
            this.pictureBox1.Location = new System.Drawing.Point(15, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            // 
            // CFG_BundlePolling
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.CboMeta);
            this.Controls.Add(this.LbMeta);
            this.Controls.Add(this.CboFilter);
            this.Controls.Add(this.LbWait);
            this.Controls.Add(this.DecWait);
            this.Controls.Add(this.LbSec2);
            this.Controls.Add(this.DecInterval);
            this.Controls.Add(this.LbFilter);
            this.Controls.Add(this.TxtPWD);
            this.Controls.Add(this.LbPWD);
            this.Controls.Add(this.TxtID);
            this.Controls.Add(this.LbID);
            this.Controls.Add(this.BtnFolder);
            this.Controls.Add(this.LbFolder);
            this.Controls.Add(this.TxtFolder);
            this.Controls.Add(this.LbSec);
            this.Controls.Add(this.LbInterval);
            this.Controls.Add(this.LbNext);
            this.Controls.Add(this.DecBundle);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.Bundle);
            this.Controls.Add(this.CboBundle);
            this.Controls.Add(this.LbType);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.LbPolling);
            this.Controls.Add(this.LbSec3);
            this.Font = new System.Drawing.Font("맑은 고딕", 10F);
            this.Name = "CFG_BundlePolling";
            this.Size = new System.Drawing.Size(420, 376);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LbType;
        private Windows.Control.WWC_ComboBox CboBundle;
        private System.Windows.Forms.Label LbNext;
        private Windows.Control.WWC_DecimalBox DecBundle;
        private System.Windows.Forms.Label LbSec3;
        private System.Windows.Forms.ComboBox CboFilter;
        private System.Windows.Forms.Label LbWait;
        private Windows.Control.WWC_DecimalBox DecWait;
        private System.Windows.Forms.Label LbSec2;
        private Windows.Control.WWC_DecimalBox DecInterval;
        private System.Windows.Forms.Label LbFilter;
        private System.Windows.Forms.TextBox TxtPWD;
        private System.Windows.Forms.Label LbPWD;
        private System.Windows.Forms.TextBox TxtID;
        private System.Windows.Forms.Label LbID;
        private System.Windows.Forms.Button BtnFolder;
        private System.Windows.Forms.Label LbFolder;
        private System.Windows.Forms.TextBox TxtFolder;
        private System.Windows.Forms.Label LbSec;
        private System.Windows.Forms.Label LbInterval;
        private System.Windows.Forms.ComboBox CboMeta;
        private System.Windows.Forms.Label LbMeta;
        private System.Windows.Forms.Label Bundle;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label LbPolling;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
