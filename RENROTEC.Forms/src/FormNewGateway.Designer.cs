using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.Windows.Forms;

namespace RENROTEC.Forms
{
    partial class FormNewGateway
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label LbVendor;
        private WWC_ListBox LbxVendor;
        private System.Windows.Forms.Label LbModel;
        private WWC_ListBox LbxModel;
        private System.Windows.Forms.Label LbType;
        private WWC_ListBox LbxType;
        private System.Windows.Forms.Button BtnOk;
        private System.Windows.Forms.Button BtnCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewGateway));
            LbVendor = new System.Windows.Forms.Label();
            LbxVendor = new WWC_ListBox();
            LbModel = new System.Windows.Forms.Label();
            LbxModel = new WWC_ListBox();
            LbType = new System.Windows.Forms.Label();
            LbxType = new WWC_ListBox();
            BtnOk = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // LbVendor
            // 
            LbVendor.AutoSize = true;
            LbVendor.Location = new System.Drawing.Point(7, 9);
            LbVendor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbVendor.Name = "LbVendor";
            LbVendor.Size = new System.Drawing.Size(46, 15);
            LbVendor.TabIndex = 0;
            LbVendor.Text = "Vendor";
            // 
            // LbxVendor
            // 
            LbxVendor.FormattingEnabled = true;
            LbxVendor.ItemHeight = 15;
            LbxVendor.Location = new System.Drawing.Point(7, 30);
            LbxVendor.Margin = new System.Windows.Forms.Padding(2);
            LbxVendor.Name = "LbxVendor";
            LbxVendor.Size = new System.Drawing.Size(124, 199);
            LbxVendor.TabIndex = 1;
            LbxVendor.SelectedIndexChanged += LbxVendor_SelectedIndexChanged;
            // 
            // LbModel
            // 
            LbModel.AutoSize = true;
            LbModel.Location = new System.Drawing.Point(142, 9);
            LbModel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbModel.Name = "LbModel";
            LbModel.Size = new System.Drawing.Size(41, 15);
            LbModel.TabIndex = 2;
            LbModel.Text = "Model";
            // 
            // LbxModel
            // 
            LbxModel.FormattingEnabled = true;
            LbxModel.ItemHeight = 15;
            LbxModel.Location = new System.Drawing.Point(142, 30);
            LbxModel.Margin = new System.Windows.Forms.Padding(2);
            LbxModel.Name = "LbxModel";
            LbxModel.Size = new System.Drawing.Size(124, 199);
            LbxModel.TabIndex = 3;
            LbxModel.SelectedIndexChanged += LbxModel_SelectedIndexChanged;
            // 
            // LbType
            // 
            LbType.AutoSize = true;
            LbType.Location = new System.Drawing.Point(277, 9);
            LbType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            LbType.Name = "LbType";
            LbType.Size = new System.Drawing.Size(32, 15);
            LbType.TabIndex = 4;
            LbType.Text = "Type";
            // 
            // LbxType
            // 
            LbxType.FormattingEnabled = true;
            LbxType.ItemHeight = 15;
            LbxType.Location = new System.Drawing.Point(277, 30);
            LbxType.Margin = new System.Windows.Forms.Padding(2);
            LbxType.Name = "LbxType";
            LbxType.Size = new System.Drawing.Size(124, 199);
            LbxType.TabIndex = 5;
            // 
            // BtnOk
            // 
            BtnOk.Location = new System.Drawing.Point(228, 240);
            BtnOk.Margin = new System.Windows.Forms.Padding(2);
            BtnOk.Name = "BtnOk";
            BtnOk.Size = new System.Drawing.Size(76, 25);
            BtnOk.TabIndex = 6;
            BtnOk.Text = "Ok";
            BtnOk.UseVisualStyleBackColor = true;
            BtnOk.Click += BtnOk_Click;
            // 
            // BtnCancel
            // 
            BtnCancel.Location = new System.Drawing.Point(319, 240);
            BtnCancel.Margin = new System.Windows.Forms.Padding(2);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(76, 25);
            BtnCancel.TabIndex = 7;
            BtnCancel.Text = "Cancel";
            BtnCancel.UseVisualStyleBackColor = true;
            BtnCancel.Click += BtnCancel_Click;
            // 
            // FormNewGateway
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(407, 272);
            Controls.Add(BtnCancel);
            Controls.Add(BtnOk);
            Controls.Add(LbxType);
            Controls.Add(LbType);
            Controls.Add(LbxModel);
            Controls.Add(LbModel);
            Controls.Add(LbxVendor);
            Controls.Add(LbVendor);
            EnterKeyAction = WIN_BaseForm.EW_FormAction.AcceptDialog;
            EnterKeyTargetButton = BtnOk;
            EscKeyAction = WIN_BaseForm.EW_FormAction.AcceptDialog;
            EscKeyTargetButton = BtnCancel;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormNewGateway";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "New Gateway";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
