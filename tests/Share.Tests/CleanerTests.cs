/*
 * Runs one DM_Cleaner thread against the real log and backup folders for a test service name, and
 * checks what a pass deletes. Logs older than the configured period go, and so do backup day
 * folders far in the past. Recent files stay, and so does a non-.log file in the log folder.
 */
using Microsoft.Extensions.Logging.Abstractions;
using RENROTEC.Share;

namespace Share.Tests;

public class CleanerTests
{
    private static string MakeFile(string folder, string name, int ageDays)
    {
        Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, name);
        File.WriteAllText(path, name);
        // Both the creation and the write time are set back, so whichever one decides the age, the
        // file looks that old.
        File.SetCreationTime(path, DateTime.Now.AddDays(-ageDays));
        File.SetLastWriteTime(path, DateTime.Now.AddDays(-ageDays));
        return path;
    }

    private static string DayFolder(string root, int ageDays)
    {
        var d = DateTime.Now.AddDays(-ageDays);
        // Backups sit under year, month and day folders that match their age.
        return Path.Combine(root, d.ToString("yyyy"), d.ToString("MM"), d.ToString("dd"));
    }

    [Fact]
    public void OnePass_DeletesOldLogsAndBackups_KeepsNewOnes()
    {
        const string service = "RENROTEC.Service.cln01";
        var conf = DM_Config.Load();
        var logs = DM_Convension.GetServiceLogFolder(service, "CLN");
        var backups = DM_Convension.GetServiceBackupFolder(conf.BackupFolder, service, "CLN");
        // Leftovers from an earlier run are removed, so only this test's files are judged.
        if (Directory.Exists(logs)) Directory.Delete(logs, true);
        if (Directory.Exists(backups)) Directory.Delete(backups, true);

        var oldLog = MakeFile(logs, "old.log", conf.LogPeriodDays + 3);
        var newLog = MakeFile(logs, "new.log", 0);
        var oldOther = MakeFile(logs, "old.txt", conf.LogPeriodDays + 3);
        var oldDay = DayFolder(backups, 400);
        var oldBackup = MakeFile(oldDay, "a.dcm", 400);
        var newBackup = MakeFile(DayFolder(backups, 1), "b.dcm", 1);
        var todayBackup = MakeFile(DayFolder(backups, 0), "c.xml", 0);

        var cleaner = new DM_Cleaner(service, "CLN", 10, NullLogger.Instance);
        cleaner.StartThread();
        try
        {
            // Waits up to 100 rounds of 100 ms for both deletions, then asserts either way.
            for (int i = 0; i < 100 && (File.Exists(oldLog) || Directory.Exists(oldDay)); i++)
            {
                Thread.Sleep(100);
            }
        }
        finally
        {
            // Stopping in finally ends the thread even if the wait throws; IsRunning is checked
            // afterwards.
            cleaner.StopThread(5000);
        }

        Assert.False(File.Exists(oldLog));
        Assert.False(File.Exists(oldBackup));
        Assert.False(Directory.Exists(oldDay));
        Assert.True(File.Exists(newLog));
        Assert.True(File.Exists(oldOther));
        Assert.True(File.Exists(newBackup));
        Assert.True(File.Exists(todayBackup));
        Assert.False(cleaner.IsRunning);
    }
}
