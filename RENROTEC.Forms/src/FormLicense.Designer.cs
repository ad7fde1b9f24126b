using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;

namespace RENROTEC.Forms
{
    partial class FormLicense
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label LbLicense;
        private System.Windows.Forms.Button BtnLicense;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnExportSerial;
        private System.Windows.Forms.Label LbTitle;
        private System.Windows.Forms.ListView LstInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicense));
            LbLicense = new System.Windows.Forms.Label();
            BtnLicense = new System.Windows.Forms.Button();
            BtnOk = new System.Windows.Forms.Button();
            BtnExportSerial = new System.Windows.Forms.Button();
            LbTitle = new System.Windows.Forms.Label();
            LstInfo = new System.Windows.Forms.ListView();
            SuspendLayout();
            // 
            // LbLicense
            // 
            LbLicense.Font = new System.Drawing.Font("맑은 고딕", 9.857143F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 129);
            LbLicense.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            LbLicense.Location = new System.Drawing.Point(8, 23);
            LbLicense.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbLicense.Name = "LbLicense";
            LbLicense.Size = new System.Drawing.Size(389, 46);
            LbLicense.TabIndex = 1;
            LbLicense.Text = "License";
            // 
            // BtnLicense
            // 
            BtnLicense.Location = new System.Drawing.Point(150, 244);
            BtnLicense.Margin = new System.Windows.Forms.Padding(2);
            BtnLicense.Name = "BtnLicense";
            BtnLicense.Size = new System.Drawing.Size(138, 25);
            BtnLicense.TabIndex = 4;
            BtnLicense.Text = "Enter Lincese";
            BtnLicense.UseVisualStyleBackColor = true;
            BtnLicense.Click += BtnLicense_Click;
            // 
            // BtnOk
            // 
            BtnOk.Location = new System.Drawing.Point(293, 244);
            BtnOk.Margin = new System.Windows.Forms.Padding(2);
            BtnOk.Name = "BtnOk";
            BtnOk.Size = new System.Drawing.Size(104, 25);
            BtnOk.TabIndex = 5;
            BtnOk.Text = "Ok";
            BtnOk.UseVisualStyleBackColor = true;
            BtnOk.Click += BtnOk_Click;
            // 
            // BtnExportSerial
            // 
            BtnExportSerial.Location = new System.Drawing.Point(7, 245);
            BtnExportSerial.Margin = new System.Windows.Forms.Padding(2);
            BtnExportSerial.Name = "BtnExportSerial";
            BtnExportSerial.Size = new System.Drawing.Size(138, 25);
            BtnExportSerial.TabIndex = 3;
            BtnExportSerial.Text = "Export Serial";
            BtnExportSerial.UseVisualStyleBackColor = true;
            BtnExportSerial.Click += BtnExportSerial_Click;
            // 
            // LbTitle
            // 
            LbTitle.AutoSize = true;
            LbTitle.Font = new System.Drawing.Font("맑은 고딕", 9.857143F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 129);
            LbTitle.ForeColor = System.Drawing.Color.DodgerBlue;
            LbTitle.Location = new System.Drawing.Point(7, 4);
            LbTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbTitle.Name = "LbTitle";
            LbTitle.Size = new System.Drawing.Size(38, 19);
            LbTitle.TabIndex = 0;
            LbTitle.Text = "Title";
            // 
            // LstInfo
            // 
            LstInfo.FullRowSelect = true;
            LstInfo.GridLines = true;
            LstInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            LstInfo.Location = new System.Drawing.Point(7, 75);
            LstInfo.Margin = new System.Windows.Forms.Padding(2);
            LstInfo.Name = "LstInfo";
            LstInfo.Size = new System.Drawing.Size(390, 164);
            LstInfo.TabIndex = 2;
            LstInfo.UseCompatibleStateImageBehavior = false;
            LstInfo.View = System.Windows.Forms.View.Details;
            // 
            // FormLicense
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(405, 277);
            Controls.Add(LstInfo);
            Controls.Add(LbTitle);
            Controls.Add(BtnExportSerial);
            Controls.Add(BtnOk);
            Controls.Add(BtnLicense);
            Controls.Add(LbLicense);
            EnterKeyAction = WIN_BaseForm.EW_FormAction.AcceptDialog;
            EnterKeyTargetButton = BtnOk;
            EscKeyAction = WIN_BaseForm.EW_FormAction.CloseDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormLicense";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "License";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
