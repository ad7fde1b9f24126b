namespace RENROTEC.Worklist.Forms
{
    partial class FrmProgress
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgress));
            LbMessage = new Label();
            PicProgress = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)PicProgress).BeginInit();
            SuspendLayout();
            // 
            // LbMessage
            // 
            LbMessage.BackColor = Color.Transparent;
            LbMessage.Font = new Font("맑은 고딕", 10.125F, FontStyle.Bold, GraphicsUnit.Point, 129);
            LbMessage.Location = new Point(93, 12);
            LbMessage.Name = "LbMessage";
            LbMessage.Size = new Size(251, 60);
            LbMessage.TabIndex = 0;
            LbMessage.Text = "Waiting ...";
            LbMessage.TextAlign = ContentAlignment.MiddleCenter;
            LbMessage.UseWaitCursor = true;
            // 
            // PicProgress
            // 
            PicProgress.Image = (Image)resources.GetObject("PicProgress.Image");
            PicProgress.Location = new Point(14, 12);
            PicProgress.Name = "PicProgress";
            PicProgress.Size = new Size(60, 60);
            PicProgress.SizeMode = PictureBoxSizeMode.StretchImage;
            PicProgress.TabIndex = 1;
            PicProgress.TabStop = false;
            PicProgress.UseWaitCursor = true;
            // 
            // FrmProgress
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(355, 85);
            Controls.Add(LbMessage);
            Controls.Add(PicProgress);
            Font = new Font("맑은 고딕", 10F);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmProgress";
            StartPosition = FormStartPosition.CenterParent;
            Text = "FrmProgress";
            UseWaitCursor = true;
            ((System.ComponentModel.ISupportInitialize)PicProgress).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Label LbMessage;
        private PictureBox PicProgress;
    }
}
