/*
 * Drives the folder cleaner through each sub-folder mode inside a throwaway TestDir. Each test
 * sets file write times or folder names so that content falls on either side of the age cutoff,
 * then checks which files and folders are left. Clean is a one-call helper that builds the
 * parameters with a default filter of all files and a seven-day period. The cleaner's second
 * argument is null in every test.
 */
using System;
using System.IO;
using GARTEFEN.WildRose.WClass;
using Microsoft.Extensions.Logging.Abstractions;

namespace GARTEFEN.WildRose.Tests;

public class CleanerTests
{
    private static void Clean(string folder, WC_CleanerParam.SubFolderMode mode, string filter = "*.*", int days = 7)
        => new WC_Cleaner(NullLogger.Instance).Clean(new WC_CleanerParam { Folder = folder, Filter = filter, PeriodDays = days, Mode = mode }, null);

    [Fact]
    public void NoSub_removes_old_top_level_files_matching_the_filter_only()
    {
        using var d = new TestDir();
        // Ten days back is past the default seven-day period.
        var old = d.File("old.log", written: DateTime.Now.AddDays(-10));
        var fresh = d.File("new.log");
        var other = d.File("old.txt", written: DateTime.Now.AddDays(-10));
        // Old and matching, but inside a sub-folder, which NoSub does not visit.
        var deep = d.File(Path.Combine("sub", "old.log"), written: DateTime.Now.AddDays(-10));

        Clean(d.Path, WC_CleanerParam.SubFolderMode.NoSub, "*.log");

        Assert.False(File.Exists(old));
        Assert.True(File.Exists(fresh));
        Assert.True(File.Exists(other));
        Assert.True(File.Exists(deep));
    }

    [Fact]
    public void DateHierarchy_cleans_the_backup_folders_the_gateway_writes()
    {
        using var d = new TestDir();
        // The gateway's backup path: MakePath(root, now.ToString(@"yyyy\\MM\\dd")).
        string Backup(DateTime day, string name)
        {
            // In a custom format, "\\" writes a literal backslash, so the name reads
            // year\month\day. MakePath then splits that name into nested folders.
            string folder = WC_Func.MakePath(d.Path, day.ToString(@"yyyy\\MM\\dd"));
            Assert.True(WC_Func.EnsureFolderPath(folder));
            string file = WC_Func.MakePath(folder, name);
            File.WriteAllText(file, "x");
            return file;
        }
        // Only the year/month/day path decides age here: the files are all freshly written, yet
        // the dated ones are removed.
        var today = Backup(DateTime.Now, "today.dcm");
        var lastYear = Backup(DateTime.Now.AddYears(-1), "lastyear.dcm");
        var twoMonths = Backup(DateTime.Now.AddDays(-62), "twomonths.dcm");
        // A folder whose name is not a date part is left alone.
        var keepDir = Directory.CreateDirectory(Path.Combine(d.Path, "notadate")).FullName;
        // Proves the year and month became real nested folders, not one name containing
        // backslashes.
        Assert.True(Directory.Exists(Path.Combine(d.Path, DateTime.Now.ToString("yyyy"), DateTime.Now.ToString("MM"))));

        Clean(d.Path, WC_CleanerParam.SubFolderMode.DateHierarchy);

        Assert.True(File.Exists(today));
        Assert.False(File.Exists(lastYear));
        Assert.False(File.Exists(twoMonths));
        Assert.True(Directory.Exists(keepDir));
    }

    [Fact]
    public void YYYYMMDD_removes_folders_before_the_cutoff_and_cleans_the_cutoff_day_by_file()
    {
        using var d = new TestDir();
        // Matches the default seven-day period, so the cutoff day's folder is named by this date.
        var cutoff = DateTime.Now.AddDays(-7);
        // The folder is dated before the cutoff, so it is removed whole even though its file is
        // new.
        var older = d.File(Path.Combine(cutoff.AddDays(-1).ToString("yyyyMMdd"), "a.dat"));
        // In the cutoff day's folder each file is judged by its write time, so this older one goes
        // and c.dat stays.
        var cutoffOld = d.File(Path.Combine(cutoff.ToString("yyyyMMdd"), "b.dat"), written: cutoff.AddDays(-1));
        var cutoffNew = d.File(Path.Combine(cutoff.ToString("yyyyMMdd"), "c.dat"));
        var newer = d.File(Path.Combine(DateTime.Now.ToString("yyyyMMdd"), "d.dat"), written: DateTime.Now.AddDays(-30));

        Clean(d.Path, WC_CleanerParam.SubFolderMode.YYYYMMDD);

        Assert.False(Directory.Exists(Path.GetDirectoryName(older)));
        Assert.False(File.Exists(cutoffOld));
        Assert.True(File.Exists(cutoffNew));
        Assert.True(File.Exists(newer));   // judged by folder name, not by file date
    }

    [Fact]
    public void Zero_period_deletes_everything_matching()
    {
        using var d = new TestDir();
        var f = d.File("a.log");
        // With a period of 0, a file written moments ago already counts as old.
        Clean(d.Path, WC_CleanerParam.SubFolderMode.NoSub, days: 0);
        Assert.False(File.Exists(f));
    }
}
