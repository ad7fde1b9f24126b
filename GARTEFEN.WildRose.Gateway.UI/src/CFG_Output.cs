/*
 * Edits a WGC_Output object through a folder text box, a browse button and six check boxes. The
 * constructor builds the controls, then loads the config into them. Edits reach the config only
 * when the caller invokes UI2Config.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.WInterface;
using System.ComponentModel;
using static GARTEFEN.WildRose.Windows.Utility.WIN_Func;

namespace GARTEFEN.WildRose.Gateway.UI.Config;

/// <summary>
/// UI for Output Settings to GARTEFEN Gateway
/// </summary>
public class CFG_Output : UserControl, IW_ConfigUI
{
    private IContainer? components;
    private Button BtnFolder;
    private TextBox TxtFolder;
    private Label LbFolder;
    private CheckBox ChkGARTEFEN;
    private CheckBox ChkCDA;
    private CheckBox ChkImage;
    private CheckBox ChkPDF;
    private CheckBox ChkDICOM;
    private CheckBox ChkSend;

    /// <summary>
    /// Read by Config2UI and written by UI2Config. It is set only in the constructor, so both act
    /// on the object the caller passed in.
    /// </summary>
    protected WGC_Output Config { get; private set; }

    public CFG_Output(WGC_Output config)
    {
        Config = config;

        // Must run before Config2UI, because the text box and check boxes that Config2UI writes
        // are created here.
        InitializeComponent();
        if (!DesignMode)
        {
            InitializeUI();
            Config2UI();
        }
    }


    public void InitializeUI()
    {
        
    }

    public void Config2UI()
    {
        TxtFolder.Text = Config.OutputFolder;

        ChkGARTEFEN.Checked = Config.CreateGARTEFEN;
        ChkCDA.Checked = Config.CreateCDA;
        ChkImage.Checked = Config.CreateImage;
        ChkPDF.Checked = Config.CreatePDF;
        ChkDICOM.Checked = Config.CreateDICOM;
        ChkSend.Checked = Config.SendToPACS;
    }

    /// <summary>
    /// Copies each control back onto the same config fields that Config2UI read, one to one. The
    /// folder text is stored exactly as typed, even when it is empty.
    /// </summary>
    public void UI2Config()
    {
        Config.OutputFolder = TxtFolder.Text;

        Config.CreateGARTEFEN = ChkGARTEFEN.Checked;
        Config.CreateCDA = ChkCDA.Checked;
        Config.CreateImage = ChkImage.Checked;
        Config.CreatePDF = ChkPDF.Checked;
        Config.CreateDICOM = ChkDICOM.Checked;
        Config.SendToPACS = ChkSend.Checked;
    }

    private void BtnFolder_Click(object sender, EventArgs e)
    {
        string? folder = ShowFolderBrowserDialog("Select output folder", true);
        // A null or empty result from the dialog leaves the current folder text unchanged.
        if (!string.IsNullOrEmpty(folder))
            TxtFolder.Text = folder;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        BtnFolder = new Button();
        TxtFolder = new TextBox();
        LbFolder = new Label();
        ChkGARTEFEN = new CheckBox();
        ChkCDA = new CheckBox();
        ChkImage = new CheckBox();
        ChkPDF = new CheckBox();
        ChkDICOM = new CheckBox();
        ChkSend = new CheckBox();
        SuspendLayout();
        // 
        // BtnFolder
        // 
        BtnFolder.Font = new Font("맑은 고딕", 10F);
        BtnFolder.Location = new Point(338, 22);
        BtnFolder.Margin = new Padding(1);
        BtnFolder.Name = "BtnFolder";
        BtnFolder.Size = new Size(31, 27);
        BtnFolder.TabIndex = 2;
        BtnFolder.Text = "...";
        BtnFolder.UseVisualStyleBackColor = true;
        BtnFolder.Click += BtnFolder_Click;
        // 
        // TxtFolder
        // 
        TxtFolder.Font = new Font("맑은 고딕", 10F);
        TxtFolder.Location = new Point(73, 22);
        TxtFolder.Margin = new Padding(1);
        TxtFolder.Name = "TxtFolder";
        TxtFolder.Size = new Size(260, 25);
        TxtFolder.TabIndex = 1;
        // 
        // LbFolder
        // 
        LbFolder.AutoSize = true;
        LbFolder.Font = new Font("맑은 고딕", 10F);
        LbFolder.Location = new Point(20, 22);
        LbFolder.Margin = new Padding(1, 0, 1, 0);
        LbFolder.Name = "LbFolder";
        LbFolder.Size = new Size(47, 19);
        LbFolder.TabIndex = 0;
        LbFolder.Text = "Folder";
        // 
        // ChkGARTEFEN
        // 
        ChkGARTEFEN.AutoSize = true;
        ChkGARTEFEN.Font = new Font("맑은 고딕", 10F);
        ChkGARTEFEN.Location = new Point(74, 53);
        ChkGARTEFEN.Margin = new Padding(1);
        ChkGARTEFEN.Name = "ChkGARTEFEN";
        ChkGARTEFEN.Size = new Size(105, 23);
        ChkGARTEFEN.TabIndex = 3;
        ChkGARTEFEN.Text = "Create GARTEFEN";
        ChkGARTEFEN.UseVisualStyleBackColor = true;
        // 
        // ChkCDA
        // 
        ChkCDA.AutoSize = true;
        ChkCDA.Font = new Font("맑은 고딕", 10F);
        ChkCDA.Location = new Point(236, 53);
        ChkCDA.Margin = new Padding(1);
        ChkCDA.Name = "ChkCDA";
        ChkCDA.Size = new Size(101, 23);
        ChkCDA.TabIndex = 4;
        ChkCDA.Text = "Create CDA";
        ChkCDA.UseVisualStyleBackColor = true;
        // 
        // ChkImage
        // 
        ChkImage.AutoSize = true;
        ChkImage.Font = new Font("맑은 고딕", 10F);
        ChkImage.Location = new Point(74, 76);
        ChkImage.Margin = new Padding(1);
        ChkImage.Name = "ChkImage";
        ChkImage.Size = new Size(111, 23);
        ChkImage.TabIndex = 5;
        ChkImage.Text = "Create Image";
        ChkImage.UseVisualStyleBackColor = true;
        // 
        // ChkPDF
        // 
        ChkPDF.AutoSize = true;
        ChkPDF.Font = new Font("맑은 고딕", 10F);
        ChkPDF.Location = new Point(236, 76);
        ChkPDF.Margin = new Padding(1);
        ChkPDF.Name = "ChkPDF";
        ChkPDF.Size = new Size(98, 23);
        ChkPDF.TabIndex = 6;
        ChkPDF.Text = "Create PDF";
        ChkPDF.UseVisualStyleBackColor = true;
        // 
        // ChkDICOM
        // 
        ChkDICOM.AutoSize = true;
        ChkDICOM.Font = new Font("맑은 고딕", 10F);
        ChkDICOM.Location = new Point(74, 101);
        ChkDICOM.Margin = new Padding(1);
        ChkDICOM.Name = "ChkDICOM";
        ChkDICOM.Size = new Size(120, 23);
        ChkDICOM.TabIndex = 7;
        ChkDICOM.Text = "Create DICOM";
        ChkDICOM.UseVisualStyleBackColor = true;
        // 
        // ChkSend
        // 
        ChkSend.AutoSize = true;
        ChkSend.Font = new Font("맑은 고딕", 10F);
        ChkSend.Location = new Point(236, 101);
        ChkSend.Margin = new Padding(1);
        ChkSend.Name = "ChkSend";
        ChkSend.Size = new Size(116, 23);
        ChkSend.TabIndex = 8;
        ChkSend.Text = "Send to PACS";
        ChkSend.UseVisualStyleBackColor = true;
        // 
        // CFG_Output
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(ChkSend);
        Controls.Add(ChkGARTEFEN);
        Controls.Add(ChkCDA);
        Controls.Add(ChkImage);
        Controls.Add(ChkPDF);
        Controls.Add(ChkDICOM);
        Controls.Add(BtnFolder);
        Controls.Add(TxtFolder);
        Controls.Add(LbFolder);
        Font = new Font("맑은 고딕", 10F);
        Margin = new Padding(2);
        Name = "CFG_Output";
        Size = new Size(420, 138);
        ResumeLayout(false);
        PerformLayout();
    }
}
