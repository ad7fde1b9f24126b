using GARTEFEN.WildRose.Windows.Control;

namespace RENROTEC.Worklist.Forms {
    partial class FrmView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmView));
            ImgView = new WWC_ImageBox();
            LbPos = new Label();
            BtnEnd = new WWC_ImageButton();
            BtnNext = new WWC_ImageButton();
            BtnPrev = new WWC_ImageButton();
            BtnHome = new WWC_ImageButton();
            CboZoom = new WWC_ComboBox();
            BtnZoomOut = new WWC_ImageButton();
            TbZoom = new TrackBar();
            BtnZoomIn = new WWC_ImageButton();
            BtnFit = new WWC_ImageButton();
            BtnOrg = new WWC_ImageButton();
            BtnRR = new WWC_ImageButton();
            BtnRL = new WWC_ImageButton();
            ((System.ComponentModel.ISupportInitialize)(TbZoom)).BeginInit();
            SuspendLayout();
            // 
            // ImgView
            // 
            ImgView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ImgView.BackColor = SystemColors.ControlDark;
            ImgView.Image = null;
            ImgView.Location = new Point(10, 40);
            ImgView.Name = "ImgView";
            ImgView.PanningCursor = Cursors.SizeAll;
            ImgView.Size = new Size(964, 676);
            ImgView.TabIndex = 8;
            ImgView.Text = "View";
            // 
            // LbPos
            // 
            LbPos.Anchor = AnchorStyles.Bottom;
            LbPos.Font = new Font("맑은 고딕", 9.857143F, FontStyle.Bold, GraphicsUnit.Point, 129);
            LbPos.ForeColor = Color.Blue;
            LbPos.Location = new Point(439, 722);
            LbPos.Name = "LbPos";
            LbPos.Size = new Size(71, 30);
            LbPos.TabIndex = 11;
            LbPos.Text = "- / -";
            LbPos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // BtnEnd
            // 
            BtnEnd.Anchor = AnchorStyles.Bottom;
            BtnEnd.BackColor = Color.Transparent;
            BtnEnd.DisabledImage = Properties.Resources.BtnEnd_Off;
            BtnEnd.FlatStyle = FlatStyle.Flat;
            BtnEnd.Location = new Point(550, 722);
            BtnEnd.Name = "BtnEnd";
            BtnEnd.NormalImage = Properties.Resources.BtnEnd;
            BtnEnd.Size = new Size(34, 30);
            BtnEnd.TabIndex = 13;
            BtnEnd.Text = ">|";
            BtnEnd.UseVisualStyleBackColor = true;
            BtnEnd.Click += BtnEnd_Click;
            // 
            // BtnNext
            // 
            BtnNext.Anchor = AnchorStyles.Bottom;
            BtnNext.BackColor = Color.Transparent;
            BtnNext.DisabledImage = Properties.Resources.BtnNext_Off;
            BtnNext.FlatStyle = FlatStyle.Flat;
            BtnNext.Location = new Point(514, 722);
            BtnNext.Name = "BtnNext";
            BtnNext.NormalImage = Properties.Resources.BtnNext;
            BtnNext.Size = new Size(34, 30);
            BtnNext.TabIndex = 12;
            BtnNext.Text = ">";
            BtnNext.UseVisualStyleBackColor = true;
            BtnNext.Click += BtnNext_Click;
            // 
            // BtnPrev
            // 
            BtnPrev.Anchor = AnchorStyles.Bottom;
            BtnPrev.BackColor = Color.Transparent;
            BtnPrev.DisabledImage = Properties.Resources.BtnPrev_Off;
            BtnPrev.FlatStyle = FlatStyle.Flat;
            BtnPrev.Location = new Point(401, 722);
            BtnPrev.Name = "BtnPrev";
            BtnPrev.NormalImage = Properties.Resources.BtnPrev;
            BtnPrev.Size = new Size(34, 30);
            BtnPrev.TabIndex = 10;
            BtnPrev.Text = "<";
            BtnPrev.UseVisualStyleBackColor = true;
            BtnPrev.Click += BtnPrev_Click;
            // 
            // BtnHome
            // 
            BtnHome.Anchor = AnchorStyles.Bottom;
            BtnHome.BackColor = Color.Transparent;
            BtnHome.DisabledImage = Properties.Resources.BtnHome_Off;
            BtnHome.FlatStyle = FlatStyle.Flat;
            BtnHome.Location = new Point(365, 722);
            BtnHome.Name = "BtnHome";
            BtnHome.NormalImage = Properties.Resources.BtnHome;
            BtnHome.Size = new Size(34, 30);
            BtnHome.TabIndex = 9;
            BtnHome.Text = "|<";
            BtnHome.UseVisualStyleBackColor = true;
            BtnHome.Click += BtnHome_Click;
            // 
            // CboZoom
            // 
            CboZoom.FormattingEnabled = true;
            CboZoom.Location = new Point(10, 10);
            CboZoom.Name = "CboZoom";
            CboZoom.Size = new Size(65, 23);
            CboZoom.TabIndex = 0;
            // 
            // BtnZoomOut
            // 
            BtnZoomOut.BackColor = Color.Transparent;
            BtnZoomOut.FlatStyle = FlatStyle.Flat;
            BtnZoomOut.Location = new Point(81, 7);
            BtnZoomOut.Name = "BtnZoomOut";
            BtnZoomOut.NormalImage = Properties.Resources.BtnZoomOut;
            BtnZoomOut.Size = new Size(34, 30);
            BtnZoomOut.TabIndex = 1;
            BtnZoomOut.Text = "-";
            BtnZoomOut.UseVisualStyleBackColor = true;
            BtnZoomOut.Click += BtnZoomOut_Click;
            // 
            // TbZoom
            // 
            TbZoom.AutoSize = false;
            TbZoom.LargeChange = 10;
            TbZoom.Location = new Point(121, 11);
            TbZoom.Maximum = 800;
            TbZoom.Minimum = 1;
            TbZoom.Name = "TbZoom";
            TbZoom.Size = new Size(121, 25);
            TbZoom.TabIndex = 2;
            TbZoom.TickStyle = TickStyle.None;
            TbZoom.Value = 1;
            TbZoom.Scroll += TbZoom_Scroll;
            // 
            // BtnZoomIn
            // 
            BtnZoomIn.BackColor = Color.Transparent;
            BtnZoomIn.FlatStyle = FlatStyle.Flat;
            BtnZoomIn.Location = new Point(248, 7);
            BtnZoomIn.Name = "BtnZoomIn";
            BtnZoomIn.NormalImage = Properties.Resources.BtnZoomIn;
            BtnZoomIn.Size = new Size(34, 30);
            BtnZoomIn.TabIndex = 3;
            BtnZoomIn.Text = "+";
            BtnZoomIn.UseVisualStyleBackColor = true;
            BtnZoomIn.Click += BtnZoomIn_Click;
            // 
            // BtnFit
            // 
            BtnFit.BackColor = Color.Transparent;
            BtnFit.FlatStyle = FlatStyle.Flat;
            BtnFit.Location = new Point(328, 7);
            BtnFit.Name = "BtnFit";
            BtnFit.NormalImage = Properties.Resources.BtnFit;
            BtnFit.Size = new Size(34, 30);
            BtnFit.TabIndex = 5;
            BtnFit.Text = "F";
            BtnFit.UseVisualStyleBackColor = true;
            BtnFit.Click += BtnFit_Click;
            // 
            // BtnOrg
            // 
            BtnOrg.BackColor = Color.Transparent;
            BtnOrg.FlatStyle = FlatStyle.Flat;
            BtnOrg.Location = new Point(288, 7);
            BtnOrg.Name = "BtnOrg";
            BtnOrg.NormalImage = Properties.Resources.BtnOrigianl;
            BtnOrg.Size = new Size(34, 30);
            BtnOrg.TabIndex = 4;
            BtnOrg.Text = "O";
            BtnOrg.UseVisualStyleBackColor = true;
            BtnOrg.Click += BtnOrg_Click;
            // 
            // BtnRR
            // 
            BtnRR.BackColor = Color.Transparent;
            BtnRR.FlatStyle = FlatStyle.Flat;
            BtnRR.Location = new Point(492, 7);
            BtnRR.Name = "BtnRR";
            BtnRR.NormalImage = Properties.Resources.BtnRRight;
            BtnRR.Size = new Size(34, 30);
            BtnRR.TabIndex = 7;
            BtnRR.Text = "R";
            BtnRR.UseVisualStyleBackColor = true;
            BtnRR.Click += BtnRR_Click;
            // 
            // BtnRL
            // 
            BtnRL.BackColor = Color.Transparent;
            BtnRL.FlatStyle = FlatStyle.Flat;
            BtnRL.Location = new Point(452, 7);
            BtnRL.Name = "BtnRL";
            BtnRL.NormalImage = Properties.Resources.BtnRLeft;
            BtnRL.Size = new Size(34, 30);
            BtnRL.TabIndex = 6;
            BtnRL.Text = "L";
            BtnRL.UseVisualStyleBackColor = true;
            BtnRL.Click += BtnRL_Click;
            // 
            // FrmView
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(984, 761);
            Controls.Add(BtnRR);
            Controls.Add(BtnRL);
            Controls.Add(BtnOrg);
            Controls.Add(BtnFit);
            Controls.Add(BtnZoomIn);
            Controls.Add(TbZoom);
            Controls.Add(BtnZoomOut);
            Controls.Add(CboZoom);
            Controls.Add(LbPos);
            Controls.Add(BtnEnd);
            Controls.Add(BtnNext);
            Controls.Add(BtnPrev);
            Controls.Add(BtnHome);
            Controls.Add(ImgView);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Simple View";
            ((System.ComponentModel.ISupportInitialize)(TbZoom)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private WWC_ImageBox ImgView;
        private System.Windows.Forms.Label LbPos;
        private WWC_ImageButton BtnEnd;
        private WWC_ImageButton BtnNext;
        private WWC_ImageButton BtnPrev;
        private WWC_ImageButton BtnHome;
        private WWC_ComboBox CboZoom;
        private WWC_ImageButton BtnZoomOut;
        private System.Windows.Forms.TrackBar TbZoom;
        private WWC_ImageButton BtnZoomIn;
        private WWC_ImageButton BtnFit;
        private WWC_ImageButton BtnOrg;
        private WWC_ImageButton BtnRR;
        private WWC_ImageButton BtnRL;
    }
}
