using static GARTEFEN.WildRose.Windows.Control.WFunction.WF_Interface;

namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_Image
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            LbFormat = new Label();
            CboFormat = new Windows.Control.WWC_ComboBox();
            LbQuality = new Label();
            DecQuality = new Windows.Control.WWC_DecimalBox();
            DecResize = new Windows.Control.WWC_DecimalBox();
            LbResize = new Label();
            DecPPMM = new Windows.Control.WWC_DecimalBox();
            LbPPMM = new Label();
            ChkKeepOrgFmt = new CheckBox();
            LbNote = new Label();
            SuspendLayout();
            // 
            // LbFormat
            // 
            LbFormat.AutoSize = true;
            LbFormat.Font = new Font("맑은 고딕", 10F);
            LbFormat.Location = new Point(60, 23);
            LbFormat.Margin = new Padding(2, 0, 2, 0);
            LbFormat.Name = "LbFormat";
            LbFormat.Size = new Size(53, 19);
            LbFormat.TabIndex = 0;
            LbFormat.Text = "Format";
            // 
            // CboFormat
            // 
            CboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            CboFormat.Font = new Font("맑은 고딕", 10F);
            CboFormat.FormattingEnabled = true;
            CboFormat.Location = new Point(120, 23);
            CboFormat.Margin = new Padding(2, 2, 2, 2);
            CboFormat.Name = "CboFormat";
            CboFormat.SelectData(GARTEFEN.WildRose.WEnum.EW_ImageFormat.Jpg);
            CboFormat.Size = new Size(70, 25);
            CboFormat.TabIndex = 1;
            // 
            // LbQuality
            // 
            LbQuality.AutoSize = true;
            LbQuality.Font = new Font("맑은 고딕", 10F);
            LbQuality.Location = new Point(60, 57);
            LbQuality.Margin = new Padding(2, 0, 2, 0);
            LbQuality.Name = "LbQuality";
            LbQuality.Size = new Size(53, 19);
            LbQuality.TabIndex = 2;
            LbQuality.Text = "Quality";
            // 
            // DecQuality
            // 
            DecQuality.AllowDecimal = false;
            DecQuality.AllowNegative = false;
            DecQuality.Double = 0D;
            DecQuality.Font = new Font("맑은 고딕", 10F);
            DecQuality.Integer = 0;
            DecQuality.Location = new Point(120, 56);
            DecQuality.Margin = new Padding(2, 2, 2, 2);
            DecQuality.Name = "DecQuality";
            DecQuality.Size = new Size(70, 25);
            DecQuality.TabIndex = 3;
            DecQuality.Text = "0";
            DecQuality.TextAlign = HorizontalAlignment.Center;
            // 
            // DecResize
            // 
            DecResize.AllowDecimal = false;
            DecResize.AllowNegative = false;
            DecResize.Double = 0D;
            DecResize.Font = new Font("맑은 고딕", 10F);
            DecResize.Integer = 0;
            DecResize.Location = new Point(120, 89);
            DecResize.Margin = new Padding(2, 2, 2, 2);
            DecResize.Name = "DecResize";
            DecResize.Size = new Size(70, 25);
            DecResize.TabIndex = 5;
            DecResize.Text = "0";
            DecResize.TextAlign = HorizontalAlignment.Center;
            // 
            // LbResize
            // 
            LbResize.AutoSize = true;
            LbResize.Font = new Font("맑은 고딕", 10F);
            LbResize.Location = new Point(24, 89);
            LbResize.Margin = new Padding(2, 0, 2, 0);
            LbResize.Name = "LbResize";
            LbResize.Size = new Size(89, 19);
            LbResize.TabIndex = 4;
            LbResize.Text = "Resize Width";
            // 
            // DecPPMM
            // 
            DecPPMM.AllowDecimal = false;
            DecPPMM.AllowNegative = false;
            DecPPMM.Double = 0D;
            DecPPMM.Font = new Font("맑은 고딕", 10F);
            DecPPMM.Integer = 0;
            DecPPMM.Location = new Point(120, 123);
            DecPPMM.Margin = new Padding(2, 2, 2, 2);
            DecPPMM.Name = "DecPPMM";
            DecPPMM.Size = new Size(70, 25);
            DecPPMM.TabIndex = 8;
            DecPPMM.Text = "0";
            DecPPMM.TextAlign = HorizontalAlignment.Center;
            // 
            // LbPPMM
            // 
            LbPPMM.AutoSize = true;
            LbPPMM.Font = new Font("맑은 고딕", 10F);
            LbPPMM.Location = new Point(40, 123);
            LbPPMM.Margin = new Padding(2, 0, 2, 0);
            LbPPMM.Name = "LbPPMM";
            LbPPMM.Size = new Size(73, 19);
            LbPPMM.TabIndex = 7;
            LbPPMM.Text = "pixels/mm";
            // 
            // ChkKeepOrgFmt
            // 
            ChkKeepOrgFmt.AutoSize = true;
            ChkKeepOrgFmt.Font = new Font("맑은 고딕", 10F);
            ChkKeepOrgFmt.Location = new Point(120, 155);
            ChkKeepOrgFmt.Name = "ChkKeepOrgFmt";
            ChkKeepOrgFmt.Size = new Size(160, 23);
            ChkKeepOrgFmt.TabIndex = 9;
            ChkKeepOrgFmt.Text = "Keep Original Format";
            ChkKeepOrgFmt.UseVisualStyleBackColor = true;
            // 
            // LbNote
            // 
            LbNote.AutoSize = true;
            LbNote.Location = new Point(195, 89);
            LbNote.Name = "LbNote";
            LbNote.Size = new Size(130, 19);
            LbNote.TabIndex = 6;
            LbNote.Text = "(0 means no resize)";
            // 
            // CFG_Image
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(LbNote);
            Controls.Add(ChkKeepOrgFmt);
            Controls.Add(DecPPMM);
            Controls.Add(LbPPMM);
            Controls.Add(DecResize);
            Controls.Add(LbResize);
            Controls.Add(DecQuality);
            Controls.Add(LbQuality);
            Controls.Add(CboFormat);
            Controls.Add(LbFormat);
            Font = new Font("맑은 고딕", 10F);
            Margin = new Padding(2, 2, 2, 2);
            Name = "CFG_Image";
            Size = new Size(420, 190);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label LbFormat;
        private Windows.Control.WWC_ComboBox CboFormat;
        private Label LbQuality;
        private Windows.Control.WWC_DecimalBox DecQuality;
        private Windows.Control.WWC_DecimalBox DecResize;
        private Label LbResize;
        private Windows.Control.WWC_DecimalBox DecPPMM;
        private Label LbPPMM;
        private CheckBox ChkKeepOrgFmt;
        private Label LbNote;
    }
}
