namespace RENROTEC.Worklist;

partial class FrmDMWorklist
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
		if(disposing && (components != null))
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDMWorklist));
		CntMain = new System.Windows.Forms.SplitContainer();
		PicIcon = new System.Windows.Forms.PictureBox();
		BtnExit = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
		BtnMin = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
		BtnMax = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();
		BtnSetting = new GARTEFEN.WildRose.Windows.Control.WWC_ImageButton();

		((System.ComponentModel.ISupportInitialize)CntMain).BeginInit();
		CntMain.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)PicIcon).BeginInit();
		SuspendLayout();
		// 
		// CntMain
		// 
		CntMain.Anchor =  System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Bottom |  System.Windows.Forms.AnchorStyles.Left |  System.Windows.Forms.AnchorStyles.Right;
		CntMain.BackColor =  System.Drawing.SystemColors.ControlLight;
		CntMain.Font = new System.Drawing.Font("맑은 고딕", 10F);
		CntMain.Location = new System.Drawing.Point(5, 46);
		CntMain.Name = "CntMain";
		CntMain.Orientation =  System.Windows.Forms.Orientation.Horizontal;
		// 
		// CntMain.Panel1
		// 
		this.CntMain.Panel1.BackColor =  System.Drawing.SystemColors.Control;
		CntMain.Panel1MinSize = 390;
		// 
		// CntMain.Panel2
		// 
		this.CntMain.Panel2.BackColor =  System.Drawing.SystemColors.Control;
		CntMain.Panel2MinSize = 350;
		CntMain.Size = new System.Drawing.Size(990, 750);
		CntMain.SplitterDistance = 400;
		CntMain.TabIndex = 0;
		// 
		// PicIcon
		// 
		PicIcon.Image =  RENROTEC.Worklist.Properties.Resources.ImgTitle;
		PicIcon.Location = new System.Drawing.Point(14, 3);
		PicIcon.Name = "PicIcon";
		PicIcon.Size = new System.Drawing.Size(232, 39);
		PicIcon.SizeMode =  System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		PicIcon.TabIndex = 1;
		PicIcon.TabStop = false;
		// 
		// BtnExit
		// 
		BtnExit.Anchor =  System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Right;
		BtnExit.BackColor = System.Drawing.Color.Transparent;
		BtnExit.FlatAppearance.BorderSize = 0;
		BtnExit.FlatStyle =  System.Windows.Forms.FlatStyle.Flat;
		BtnExit.HoverImage =  RENROTEC.Worklist.Properties.Resources.BtnTopExit_On;
		BtnExit.Location = new System.Drawing.Point(957, 7);
		BtnExit.Margin = new  System.Windows.Forms.Padding(2);
		BtnExit.Name = "BtnExit";
		BtnExit.NormalImage =  RENROTEC.Worklist.Properties.Resources.BtnTopExit;
		BtnExit.Size = new System.Drawing.Size(30, 30);
		BtnExit.TabIndex = 5;
		BtnExit.Text = "X";
		BtnExit.UseVisualStyleBackColor = false;
		BtnExit.Click +=  BtnExit_Click;
		// 
		// BtnMin
		// 
		BtnMin.Anchor =  System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Right;
		BtnMin.BackColor = System.Drawing.Color.Transparent;
		BtnMin.FlatAppearance.BorderSize = 0;
		BtnMin.FlatStyle =  System.Windows.Forms.FlatStyle.Flat;
		BtnMin.Location = new System.Drawing.Point(884, 7);
		BtnMin.Margin = new  System.Windows.Forms.Padding(2);
		BtnMin.Name = "BtnMin";
		BtnMin.NormalImage =  RENROTEC.Worklist.Properties.Resources.BtnTopMin;
		BtnMin.Size = new System.Drawing.Size(30, 30);
		BtnMin.TabIndex = 4;
		BtnMin.Text = "m";
		BtnMin.UseVisualStyleBackColor = false;
		BtnMin.Click +=  BtnMin_Click;
		// 
		// BtnMax
		// 
		BtnMax.Anchor =  System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Right;
		BtnMax.BackColor = System.Drawing.Color.Transparent;
		BtnMax.FlatAppearance.BorderSize = 0;
		BtnMax.FlatStyle =  System.Windows.Forms.FlatStyle.Flat;
		BtnMax.Location = new System.Drawing.Point(923, 7);
		BtnMax.Margin = new  System.Windows.Forms.Padding(2);
		BtnMax.Name = "BtnMax";
		BtnMax.NormalImage =  RENROTEC.Worklist.Properties.Resources.BtnTopMax;
		BtnMax.Size = new System.Drawing.Size(30, 30);
		BtnMax.TabIndex = 6;
		BtnMax.Text = "M";
		BtnMax.UseVisualStyleBackColor = false;
		BtnMax.Click +=  BtnMax_Click;
		// 
		// BtnSetting
		// 
		BtnSetting.Anchor =  System.Windows.Forms.AnchorStyles.Top |  System.Windows.Forms.AnchorStyles.Right;
		BtnSetting.BackColor = System.Drawing.Color.Transparent;
		BtnSetting.FlatAppearance.BorderSize = 0;
		BtnSetting.FlatStyle =  System.Windows.Forms.FlatStyle.Flat;
		BtnSetting.Location = new System.Drawing.Point(845, 7);
		BtnSetting.Margin = new  System.Windows.Forms.Padding(2);
		BtnSetting.Name = "BtnSetting";
		BtnSetting.NormalImage =  RENROTEC.Worklist.Properties.Resources.PngSetting;
		BtnSetting.Size = new System.Drawing.Size(30, 30);
		BtnSetting.TabIndex = 7;
		BtnSetting.Text = "S";
		BtnSetting.UseVisualStyleBackColor = false;
		BtnSetting.Click +=  BtnSetting_Click;
		// 
		// FrmDMWorklist
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Dpi;
		BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size(1000, 800);
		Controls.Add(BtnSetting);
		Controls.Add(BtnMax);
		Controls.Add(BtnExit);
		Controls.Add(BtnMin);
		Controls.Add(PicIcon);
		Controls.Add(CntMain);
		FormBorderStyle =  System.Windows.Forms.FormBorderStyle.None;
		Icon = ( System.Drawing.Icon)resources.GetObject("$this.Icon");
		Margin = new  System.Windows.Forms.Padding(2);
		MinimumSize = new System.Drawing.Size(1000, 800);
		Name = "FrmDMWorklist";
		Text = "RENROTEC Worklist";
		FormClosed +=  FrmRENROTECWorklist_FormClosed;
		((System.ComponentModel.ISupportInitialize)CntMain).EndInit();
		CntMain.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)PicIcon).EndInit();
		ResumeLayout(false);
	}

	/// <summary>
	///  Main Container
	/// </summary>
	private System.Windows.Forms.SplitContainer CntMain;

	/// <summary>
	/// Title Icon
	/// </summary>
	private System.Windows.Forms.PictureBox PicIcon;

	/// <summary>
	/// Exit Button
	/// </summary>
	private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnExit;

	/// <summary>
	/// Minimize Button
	/// </summary>
	private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnMin;

	/// <summary>
	/// Maximize Button
	/// </summary>
	private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnMax;

	/// <summary>
	/// Setting Button
	/// </summary>
	private GARTEFEN.WildRose.Windows.Control.WWC_ImageButton BtnSetting;
	#endregion
}
