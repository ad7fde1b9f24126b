/*
 * Checks the shared settings file and the folder and service naming conventions against the folder
 * the tests run from. Root is the base directory with no trailing separator, and every expected
 * path is built from it, so these facts depend on the program resolving its folders beside the
 * test assembly. The config fact deletes its json file before and after, so it starts from
 * defaults and leaves nothing behind.
 */
using GARTEFEN.WildRose.Windows.Utility;
using Microsoft.Extensions.Logging;
using RENROTEC.Share;

namespace Share.Tests;

public class SettingsTests
{
    private static string Root => AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

    [Fact]
    public void DMConfig_LoadSaveDefault_InConfigFolder()
    {
        var file = Path.Combine(Root, "Config", "renrotec.json");
        // With no file present, Load falls back to defaults: 7 log days, 30 backup days,
        // Information level and no service mode.
        File.Delete(file);
        try
        {
            var conf = DM_Config.Load();
            Assert.Equal((7, 30, LogLevel.Information, false), (conf.LogPeriodDays, conf.BackupPeriodDays, conf.LogLevel, conf.IsServiceMode));
            Assert.Equal(WIN_Folder.GetDefaultBackupFolder(false), conf.BackupFolder);

            conf.IsServiceMode = true;
            conf.LogLevel = LogLevel.Debug;
            conf.BackupPeriodDays = 12;
            conf.BackupFolder = "/data/backup";
            // Save writes the json under Config, and a fresh Load must read back each changed
            // value; IsConsoleMode stays false even in service mode.
            conf.Save();
            Assert.True(File.Exists(file));

            var again = DM_Config.Load();
            Assert.Equal((true, false, LogLevel.Debug, 12, "/data/backup"), (again.IsServiceMode, again.IsConsoleMode, again.LogLevel, again.BackupPeriodDays, again.BackupFolder));

            // Default restores the initial values on the loaded instance.
            again.Default();
            Assert.Equal((false, LogLevel.Information, 30), (again.IsServiceMode, again.LogLevel, again.BackupPeriodDays));
        }
        finally
        {
            // Deleted in finally so that a failed assertion leaves no saved settings for later
            // runs.
            File.Delete(file);
        }
    }

    [Fact]
    public void DMConvension_FoldersAndServiceNames_UnderOneRoot()
    {
        Assert.Equal(Path.Combine(Root, "Log"), DM_Convension.GetLogFolder());
        Assert.Equal(Path.Combine(Root, "Gateway"), DM_Convension.GetGatewayFolder());
        Assert.Equal(Path.Combine(Root, "Receiving"), DM_Convension.GetReceivingFolder());
        Assert.Equal(Path.Combine(Root, "Outbound"), DM_Convension.GetOutboundFolder());
        Assert.Equal(Path.Combine(Root, "Output"), WIN_Folder.GetDefaultOutputFolder());
        Assert.Equal(Path.Combine(Root, "LocalDB"), DM_Convension.GetLocalDBFolder());
        Assert.Equal(Path.Combine(Root, "Script", "GE_MAC5.xslt"), WIN_Folder.MakeProductPath(@"Script\GE_MAC5.xslt"));

        // With true, today's year/month/day folder is expected to exist once the call returns.
        var today = DM_Convension.GetTodayLocalDataFolder(true);
        Assert.Equal(Path.Combine(Root, "LocalDB", DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd")), today);
        Assert.True(Directory.Exists(today));

        // Each call gives a new name with the fixed prefix, so two calls differ.
        var name = DM_Convension.GetNewServiceName();
        Assert.StartsWith("RENROTEC.Service.", name);
        Assert.NotEqual(name, DM_Convension.GetNewServiceName());
        Assert.Equal(Path.Combine(Root, "Gateway", name + ".xml"), DM_Convension.GetServiceConfigFilePath(name));
        Assert.Equal(Path.Combine(Root, name + ".exe"), DM_Convension.GetServiceFilePath(name));
        // The sub-folder name joins the given prefix with the service name's suffix: CT1 and
        // RENROTEC.Service.ab12 give CT1.ab12.
        Assert.Equal("CT1.ab12", DM_Convension.GetServiceSubFolderName("RENROTEC.Service.ab12", "CT1"));
        Assert.Equal(Path.Combine(Root, "Log", "CT1.ab12"), DM_Convension.GetServiceLogFolder("RENROTEC.Service.ab12", "CT1"));
        // The backup folder is the given base plus that same sub-folder name, not a folder under
        // Root.
        Assert.Equal(Path.Combine("/b", "CT1.ab12"), DM_Convension.GetServiceBackupFolder("/b", "RENROTEC.Service.ab12", "CT1"));
        Assert.Equal("RENROTEC [CT1] Service", DM_Convension.GetServiceDisplayName("CT1"));
        Assert.Equal("GARTEFEN.PIPE.3", DM_Convension.GetPipeLoggerName(3));
    }

}
