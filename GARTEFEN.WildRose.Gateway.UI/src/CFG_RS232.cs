/*
 * Edits a WGC_RS232 serial-port configuration: port number, baud rate, data bits, stop bits,
 * parity and inactivity timeout in seconds. The constructor creates the controls, fills the combo
 * boxes and then loads the config, in that order, because selecting a value needs the list items
 * to exist. UI2Config writes the selections back when the caller asks.
 */
using GARTEFEN.WildRose.Gateway.Config;
using GARTEFEN.WildRose.Windows.Control;
using GARTEFEN.WildRose.WInterface;
using System.ComponentModel;
using System.IO.Ports;
using static GARTEFEN.WildRose.Windows.Utility.WIN_Func;

namespace GARTEFEN.WildRose.Gateway.UI.Config;

/// <summary>
/// UI for RS232 settings for GARTEFEN Gateway - SerialPortService
/// </summary>
public class CFG_RS232 : UserControl, IW_ConfigUI
{
    private IContainer? components;
    private Label LbPort;
    private WWC_DecimalBox DecPort;
    private Label LbBaudRate;
    private WWC_ComboBox CboBaudRate;
    private Label LbDataBits;
    private WWC_DecimalBox DecDataBits;
    private Label LbStopBits;
    private WWC_ComboBox CboStopBits;
    private Label LbParity;
    private WWC_ComboBox CboParity;
    private Label LbTimeout;
    private WWC_DecimalBox DecTimeout;

    /// <summary>
    /// Read by Config2UI and written by UI2Config. Both act on the instance passed to the
    /// constructor.
    /// </summary>
    protected WGC_RS232 Config { get; private set; }

    /// <summary>
    /// Constructor for RS232 settings
    /// </summary>
    /// <param name="config"></param>
    public CFG_RS232(WGC_RS232 config)
    {
        Config = config;

        InitializeComponent();
        if (!DesignMode)
        {
            InitializeUI();
            Config2UI();
        }
    }
    /// <summary>
    /// Adds eight baud rates, each shown as its decimal text and stored as the matching int, so
    /// 19200 appears as "19200". The stop bits and parity lists are built from their enum types.
    /// </summary>
    public void InitializeUI()
    {
        CboBaudRate.AddData<int>($"{4800}", 4800);
        CboBaudRate.AddData<int>($"{9600}", 9600);
        CboBaudRate.AddData<int>($"{14400}", 14400);
        CboBaudRate.AddData<int>($"{19200}", 19200);
        CboBaudRate.AddData<int>($"{38400}", 38400);
        CboBaudRate.AddData<int>($"{57600}", 57600);
        CboBaudRate.AddData<int>($"{115200}", 115200);
        CboBaudRate.AddData<int>($"{230400}", 230400);

        CboStopBits.InitializeEnums<StopBits>();
        CboParity.InitializeEnums<Parity>();
    }
    public void Config2UI()
    {
        DecPort.Integer = Config.ComPort;
        // Selects the entry whose stored int equals the config value. For example, a BaudRate of
        // 19200 matches the fourth entry added in InitializeUI.
        CboBaudRate.SelectData<int>(Config.BaudRate, 0);
        DecDataBits.Integer = Config.DataBits;
        CboStopBits.SelectData(Config.StopBits, 0);
        CboParity.SelectData(Config.Parity, 0);
        DecTimeout.Integer = Config.InactivitySeconds;
    }
    public void UI2Config()
    {
        // The port, data bits and timeout boxes are set in InitializeComponent to reject decimals
        // and negatives. Their Integer values are copied straight into the config.
        Config.ComPort = DecPort.Integer;
        // Each GetSelectedData call is given its own default: 19200 baud, StopBits.One and
        // Parity.None.
        Config.BaudRate = CboBaudRate.GetSelectedData<int>(19200);
        Config.DataBits = DecDataBits.Integer;
        Config.StopBits = CboStopBits.GetSelectedData<StopBits>(StopBits.One);
        Config.Parity = CboParity.GetSelectedData<Parity>(Parity.None);
        Config.InactivitySeconds = DecTimeout.Integer;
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
        LbPort = new Label();
        DecPort = new WWC_DecimalBox();
        LbBaudRate = new Label();
        CboBaudRate = new WWC_ComboBox();
        LbDataBits = new Label();
        DecDataBits = new WWC_DecimalBox();
        LbStopBits = new Label();
        CboStopBits = new WWC_ComboBox();
        LbParity = new Label();
        CboParity = new WWC_ComboBox();
        LbTimeout = new Label();
        DecTimeout = new WWC_DecimalBox();
        SuspendLayout();
        // 
        // LbPort
        // 
        LbPort.AutoSize = true;
        LbPort.Font = new Font("맑은 고딕", 10F);
        LbPort.Location = new Point(59, 19);
        LbPort.Margin = new Padding(2, 0, 2, 0);
        LbPort.Name = "LbPort";
        LbPort.Size = new Size(35, 19);
        LbPort.TabIndex = 0;
        LbPort.Text = "Port";
        // 
        // DecPort
        // 
        DecPort.AllowDecimal = false;
        DecPort.AllowNegative = false;
        DecPort.Double = 1D;
        DecPort.Font = new Font("맑은 고딕", 10F);
        DecPort.Integer = 1;
        DecPort.Location = new Point(99, 18);
        DecPort.Margin = new Padding(2);
        DecPort.Name = "DecPort";
        DecPort.Size = new Size(70, 25);
        DecPort.TabIndex = 1;
        DecPort.Text = "1";
        DecPort.TextAlign = HorizontalAlignment.Right;
        // 
        // LbBaudRate
        // 
        LbBaudRate.AutoSize = true;
        LbBaudRate.Font = new Font("맑은 고딕", 10F);
        LbBaudRate.Location = new Point(21, 51);
        LbBaudRate.Margin = new Padding(2, 0, 2, 0);
        LbBaudRate.Name = "LbBaudRate";
        LbBaudRate.Size = new Size(73, 19);
        LbBaudRate.TabIndex = 2;
        LbBaudRate.Text = "Baud Rate";
        // 
        // CboBaudRate
        // 
        CboBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
        CboBaudRate.Font = new Font("맑은 고딕", 10F);
        CboBaudRate.FormattingEnabled = true;
        CboBaudRate.Location = new Point(99, 50);
        CboBaudRate.Margin = new Padding(2);
        CboBaudRate.Name = "CboBaudRate";
        CboBaudRate.SelectData<int>(0, -1);
        CboBaudRate.Size = new Size(120, 25);
        CboBaudRate.TabIndex = 3;
        // 
        // LbDataBits
        // 
        LbDataBits.AutoSize = true;
        LbDataBits.Font = new Font("맑은 고딕", 10F);
        LbDataBits.Location = new Point(29, 83);
        LbDataBits.Margin = new Padding(2, 0, 2, 0);
        LbDataBits.Name = "LbDataBits";
        LbDataBits.Size = new Size(65, 19);
        LbDataBits.TabIndex = 4;
        LbDataBits.Text = "Data Bits";
        // 
        // DecDataBits
        // 
        DecDataBits.AllowDecimal = false;
        DecDataBits.AllowNegative = false;
        DecDataBits.Double = 8D;
        DecDataBits.Font = new Font("맑은 고딕", 10F);
        DecDataBits.Integer = 8;
        DecDataBits.Location = new Point(99, 82);
        DecDataBits.Margin = new Padding(2);
        DecDataBits.Name = "DecDataBits";
        DecDataBits.Size = new Size(70, 25);
        DecDataBits.TabIndex = 5;
        DecDataBits.Text = "8";
        DecDataBits.TextAlign = HorizontalAlignment.Right;
        // 
        // LbStopBits
        // 
        LbStopBits.AutoSize = true;
        LbStopBits.Font = new Font("맑은 고딕", 10F);
        LbStopBits.Location = new Point(29, 116);
        LbStopBits.Margin = new Padding(2, 0, 2, 0);
        LbStopBits.Name = "LbStopBits";
        LbStopBits.Size = new Size(65, 19);
        LbStopBits.TabIndex = 6;
        LbStopBits.Text = "Stop Bits";
        // 
        // CboStopBits
        // 
        CboStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
        CboStopBits.Font = new Font("맑은 고딕", 10F);
        CboStopBits.FormattingEnabled = true;
        CboStopBits.Location = new Point(99, 114);
        CboStopBits.Margin = new Padding(2);
        CboStopBits.Name = "CboStopBits";
        CboStopBits.SelectData<StopBits>(StopBits.None, -1);
        CboStopBits.Size = new Size(120, 25);
        CboStopBits.TabIndex = 7;
        // 
        // LbParity
        // 
        LbParity.AutoSize = true;
        LbParity.Font = new Font("맑은 고딕", 10F);
        LbParity.Location = new Point(50, 149);
        LbParity.Margin = new Padding(2, 0, 2, 0);
        LbParity.Name = "LbParity";
        LbParity.Size = new Size(44, 19);
        LbParity.TabIndex = 8;
        LbParity.Text = "Parity";
        // 
        // CboParity
        // 
        CboParity.DropDownStyle = ComboBoxStyle.DropDownList;
        CboParity.Font = new Font("맑은 고딕", 10F);
        CboParity.FormattingEnabled = true;
        CboParity.Location = new Point(99, 147);
        CboParity.Margin = new Padding(2);
        CboParity.Name = "CboParity";
        CboParity.SelectData<Parity>(Parity.None, -1);
        CboParity.Size = new Size(120, 25);
        CboParity.TabIndex = 9;
        // 
        // LbTimeout
        // 
        LbTimeout.AutoSize = true;
        LbTimeout.Font = new Font("맑은 고딕", 10F);
        LbTimeout.Location = new Point(19, 182);
        LbTimeout.Margin = new Padding(2, 0, 2, 0);
        LbTimeout.Name = "LbTimeout";
        LbTimeout.Size = new Size(173, 19);
        LbTimeout.TabIndex = 10;
        LbTimeout.Text = "Inactivity timeout seconds";
        // 
        // DecTimeout
        // 
        DecTimeout.AllowDecimal = false;
        DecTimeout.AllowNegative = false;
        DecTimeout.Double = 5D;
        DecTimeout.Font = new Font("맑은 고딕", 10F);
        DecTimeout.Integer = 5;
        DecTimeout.Location = new Point(197, 180);
        DecTimeout.Margin = new Padding(2);
        DecTimeout.Name = "DecTimeout";
        DecTimeout.Size = new Size(70, 25);
        DecTimeout.TabIndex = 11;
        DecTimeout.Text = "5";
        DecTimeout.TextAlign = HorizontalAlignment.Right;
        // 
        // CFG_RS232
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(DecTimeout);
        Controls.Add(LbTimeout);
        Controls.Add(CboParity);
        Controls.Add(LbParity);
        Controls.Add(CboStopBits);
        Controls.Add(LbStopBits);
        Controls.Add(DecDataBits);
        Controls.Add(LbDataBits);
        Controls.Add(CboBaudRate);
        Controls.Add(LbBaudRate);
        Controls.Add(DecPort);
        Controls.Add(LbPort);
        Font = new Font("맑은 고딕", 10F);
        Margin = new Padding(2);
        Name = "CFG_RS232";
        Size = new Size(420, 225);
        ResumeLayout(false);
        PerformLayout();
    }
}
