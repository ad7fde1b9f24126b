/*
 * Edits the log level, log period, incoming folder and retention days of a shared DMW_Config: the
 * constructor copies config values into the controls, and UI2Config writes the edited values back
 * into that same object.
 */
using GARTEFEN.WildRose.WInterface;
using GARTEFEN.WildRose.Windows.Utility;
using RENROTEC.Worklist.Config;
using Microsoft.Extensions.Logging;

namespace RENROTEC.Worklist.ConfigUC;
public partial class UCC_Basic : UserControl, IW_ConfigUI
{
    protected DMW_Config Config { get; private set; }

    public UCC_Basic(DMW_Config config)
    {
        Config = config;

        // Must run before InitializeUI and Config2UI, which use the controls it creates.
        InitializeComponent();

        InitializeUI();
        Config2UI();
    }

    public void InitializeUI()
    {
        CboLogLevel.InitializeEnums<LogLevel>();
        // Removing None keeps it from being chosen.
        CboLogLevel.RemoveData(LogLevel.None);
    }

    public void Config2UI()
    {
        CboLogLevel.SelectData(Config.LogLevel);
        DecLogDays.Integer = Config.LogPeriodDays;

        TxtFolder.Text = Config.IncomingFolder;
        DecRetentionDays.Integer = Config.RetentionPeriodDays;
    }

    public void UI2Config()
    {
        // Information is given as the fallback value.
        Config.LogLevel = CboLogLevel.GetSelectedData(LogLevel.Information);
        Config.LogPeriodDays = DecLogDays.Integer;

        Config.IncomingFolder = TxtFolder.Text.Trim();
        Config.RetentionPeriodDays = DecRetentionDays.Integer;
    }

    private void BtnFolder_Click(object sender, EventArgs e)
    {
        string folder = WIN_Func.ShowFolderBrowserDialog("Select incomming folder");
        // A null or empty result leaves the text unchanged.
        if (string.IsNullOrEmpty(folder) == false)
        {
            TxtFolder.Text = folder;
        }
    }
}
