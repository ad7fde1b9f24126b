namespace RENROTEC.Worklist.MainUC
{
    partial class UCM_Preview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            PicImage = new PictureBox();
            BtnHome = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            BtnPrev = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            BtnNext = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            BtnEnd = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            BtnView = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
            LbPos = new Label();
            ((System.ComponentModel.ISupportInitialize)PicImage).BeginInit();
            SuspendLayout();
            // 
            // PicImage
            // 
            PicImage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PicImage.BackColor = SystemColors.ControlDark;
            PicImage.Location = new Point(5, 5);
            PicImage.Name = "PicImage";
            PicImage.Size = new Size(240, 285);
            PicImage.SizeMode = PictureBoxSizeMode.Zoom;
            PicImage.TabIndex = 0;
            PicImage.TabStop = false;
            // 
            // BtnHome
            // 
            BtnHome.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtnHome.BackColor = Color.Transparent;
            BtnHome.DisabledImage = Properties.Resources.BtnHome_Off;
            BtnHome.FlatStyle = FlatStyle.Flat;
            BtnHome.Location = new Point(9, 301);
            BtnHome.Name = "BtnHome";
            BtnHome.NormalImage = Properties.Resources.BtnHome;
            BtnHome.Size = new Size(34, 30);
            BtnHome.TabIndex = 0;
            BtnHome.Text = "|<";
            BtnHome.UseVisualStyleBackColor = true;
            BtnHome.Click += BtnHome_Click;
            // 
            // BtnPrev
            // 
            BtnPrev.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            BtnPrev.BackColor = Color.Transparent;
            BtnPrev.DisabledImage = Properties.Resources.BtnPrev_Off;
            BtnPrev.FlatStyle = FlatStyle.Flat;
            BtnPrev.Location = new Point(45, 301);
            BtnPrev.Name = "BtnPrev";
            BtnPrev.NormalImage = Properties.Resources.BtnPrev;
            BtnPrev.Size = new Size(34, 30);
            BtnPrev.TabIndex = 1;
            BtnPrev.Text = "<";
            BtnPrev.UseVisualStyleBackColor = true;
            BtnPrev.Click += BtnPrev_Click;
            // 
            // BtnNext
            // 
            BtnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnNext.BackColor = Color.Transparent;
            BtnNext.DisabledImage = Properties.Resources.BtnNext_Off;
            BtnNext.FlatStyle = FlatStyle.Flat;
            BtnNext.Location = new Point(137, 301);
            BtnNext.Name = "BtnNext";
            BtnNext.NormalImage = Properties.Resources.BtnNext;
            BtnNext.Size = new Size(34, 30);
            BtnNext.TabIndex = 3;
            BtnNext.Text = ">";
            BtnNext.UseVisualStyleBackColor = true;
            BtnNext.Click += BtnNext_Click;
            // 
            // BtnEnd
            // 
            BtnEnd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnEnd.BackColor = Color.Transparent;
            BtnEnd.DisabledImage = Properties.Resources.BtnEnd_Off;
            BtnEnd.FlatStyle = FlatStyle.Flat;
            BtnEnd.Location = new Point(173, 301);
            BtnEnd.Name = "BtnEnd";
            BtnEnd.NormalImage = Properties.Resources.BtnEnd;
            BtnEnd.Size = new Size(34, 30);
            BtnEnd.TabIndex = 4;
            BtnEnd.Text = ">|";
            BtnEnd.UseVisualStyleBackColor = true;
            BtnEnd.Click += BtnEnd_Click;
            // 
            // BtnView
            // 
            BtnView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BtnView.BackColor = Color.Transparent;
            BtnView.FlatStyle = FlatStyle.Flat;
            BtnView.Location = new Point(209, 301);
            BtnView.Name = "BtnView";
            BtnView.NormalImage = Properties.Resources.BtnZoomIn;
            BtnView.Size = new Size(34, 30);
            BtnView.TabIndex = 5;
            BtnView.Text = "V";
            BtnView.UseVisualStyleBackColor = true;
            BtnView.Click += BtnView_Click;
            // 
            // LbPos
            // 
            LbPos.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LbPos.Font = new Font("맑은 고딕", 9.857143F, FontStyle.Bold, GraphicsUnit.Point, 129);
            LbPos.ForeColor = Color.Blue;
            LbPos.Location = new Point(83, 301);
            LbPos.Name = "LbPos";
            LbPos.Size = new Size(50, 30);
            LbPos.TabIndex = 2;
            LbPos.Text = "- / -";
            LbPos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // UCM_Preview
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SystemColors.Control;
            Controls.Add(LbPos);
            Controls.Add(BtnView);
            Controls.Add(BtnEnd);
            Controls.Add(BtnNext);
            Controls.Add(BtnPrev);
            Controls.Add(BtnHome);
            Controls.Add(PicImage);
            Font = new Font("맑은 고딕", 10F);
            Name = "UCM_Preview";
            Size = new Size(250, 340);
            ((System.ComponentModel.ISupportInitialize)PicImage).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private PictureBox PicImage;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnHome;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnPrev;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnNext;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnEnd;
        private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnView;
        private Label LbPos;
    }
}
