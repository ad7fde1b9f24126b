namespace GARTEFEN.WildRose.Gateway.UI.Config
{
    partial class CFG_Meta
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
            LbPrscCd = new Label();
            TxtPrscCd = new TextBox();
            LbPerfDeptCd = new Label();
            TxtPerfDeptCd = new TextBox();
            LbPerfRoomCd = new Label();
            TxtPerfRoomCd = new TextBox();
            LbTestDevCd = new Label();
            TxtTestDevCd = new TextBox();
            ChkKeepOrg = new CheckBox();
            label1 = new Label();
            TxtPerformer = new TextBox();
            SuspendLayout();
            // 
            // LbPrscCd
            // 
            LbPrscCd.AutoSize = true;
            LbPrscCd.Location = new Point(19, 17);
            LbPrscCd.Name = "LbPrscCd";
            LbPrscCd.Size = new Size(119, 19);
            LbPrscCd.TabIndex = 0;
            LbPrscCd.Text = "Prescription Code";
            // 
            // TxtPrscCd
            // 
            TxtPrscCd.Location = new Point(19, 39);
            TxtPrscCd.Name = "TxtPrscCd";
            TxtPrscCd.Size = new Size(210, 25);
            TxtPrscCd.TabIndex = 1;
            // 
            // LbPerfDeptCd
            // 
            LbPerfDeptCd.AutoSize = true;
            LbPerfDeptCd.Location = new Point(19, 67);
            LbPerfDeptCd.Name = "LbPerfDeptCd";
            LbPerfDeptCd.Size = new Size(189, 19);
            LbPerfDeptCd.TabIndex = 2;
            LbPerfDeptCd.Text = "Performed Department Code";
            // 
            // TxtPerfDeptCd
            // 
            TxtPerfDeptCd.Location = new Point(19, 89);
            TxtPerfDeptCd.Name = "TxtPerfDeptCd";
            TxtPerfDeptCd.Size = new Size(210, 25);
            TxtPerfDeptCd.TabIndex = 3;
            // 
            // LbPerfRoomCd
            // 
            LbPerfRoomCd.AutoSize = true;
            LbPerfRoomCd.Location = new Point(19, 117);
            LbPerfRoomCd.Name = "LbPerfRoomCd";
            LbPerfRoomCd.Size = new Size(152, 19);
            LbPerfRoomCd.TabIndex = 4;
            LbPerfRoomCd.Text = "Performed Room Code";
            // 
            // TxtPerfRoomCd
            // 
            TxtPerfRoomCd.Location = new Point(19, 139);
            TxtPerfRoomCd.Name = "TxtPerfRoomCd";
            TxtPerfRoomCd.Size = new Size(210, 25);
            TxtPerfRoomCd.TabIndex = 5;
            // 
            // LbTestDevCd
            // 
            LbTestDevCd.AutoSize = true;
            LbTestDevCd.Location = new Point(19, 217);
            LbTestDevCd.Name = "LbTestDevCd";
            LbTestDevCd.Size = new Size(117, 19);
            LbTestDevCd.TabIndex = 8;
            LbTestDevCd.Text = "Test Device Code";
            // 
            // TxtTestDevCd
            // 
            TxtTestDevCd.Location = new Point(19, 239);
            TxtTestDevCd.Name = "TxtTestDevCd";
            TxtTestDevCd.Size = new Size(208, 25);
            TxtTestDevCd.TabIndex = 9;
            // 
            // ChkKeepOrg
            // 
            ChkKeepOrg.AutoSize = true;
            ChkKeepOrg.Location = new Point(19, 270);
            ChkKeepOrg.Name = "ChkKeepOrg";
            ChkKeepOrg.Size = new Size(145, 23);
            ChkKeepOrg.TabIndex = 10;
            ChkKeepOrg.Text = "Keep original value";
            ChkKeepOrg.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(21, 167);
            label1.Name = "label1";
            label1.Size = new Size(87, 19);
            label1.TabIndex = 6;
            label1.Text = "Performer Id";
            // 
            // TxtPerformer
            // 
            TxtPerformer.Location = new Point(19, 189);
            TxtPerformer.Name = "TxtPerformer";
            TxtPerformer.Size = new Size(210, 25);
            TxtPerformer.TabIndex = 7;
            // 
            // CFG_Meta
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(TxtPerformer);
            Controls.Add(label1);
            Controls.Add(ChkKeepOrg);
            Controls.Add(TxtTestDevCd);
            Controls.Add(LbTestDevCd);
            Controls.Add(TxtPerfRoomCd);
            Controls.Add(LbPerfRoomCd);
            Controls.Add(TxtPerfDeptCd);
            Controls.Add(LbPerfDeptCd);
            Controls.Add(TxtPrscCd);
            Controls.Add(LbPrscCd);
            Font = new Font("맑은 고딕", 10F);
            Name = "CFG_Meta";
            Size = new Size(420, 308);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label LbPrscCd;
        private TextBox TxtPrscCd;
        private Label LbPerfDeptCd;
        private TextBox TxtPerfDeptCd;
        private Label LbPerfRoomCd;
        private TextBox TxtPerfRoomCd;
        private Label LbTestDevCd;
        private TextBox TxtTestDevCd;
        private CheckBox ChkKeepOrg;
        private Label label1;
        private TextBox TxtPerformer;
    }
}
