/*
 * Drives WIN_Service through the sc script that TestEnv.UseScStub puts first on PATH, which keeps
 * each service's state in a per-test folder, and runs the service uninstaller under mono against a
 * laid-out installation folder. Services are bash scripts written by TestEnv.Script. The finally
 * blocks kill whatever process the sc script left running for a service, so a failed assert does
 * not leave it alive. Covers the install, start, stop and uninstall cycle, repeated operations
 * failing, and an uninstaller run where one service ignores INT.
 */
using System.Diagnostics;
using GARTEFEN.WildRose.Windows.Utility;
using static GARTEFEN.WildRose.Windows.Utility.WIN_Service;

namespace Share.Tests;

public class ServiceTests
{
    [Fact]
    public void WinService_InstallStartStopUninstall()
    {
        var sc = TestEnv.UseScStub();
        // The script loops until it gets INT, then exits 0.
        var exe = TestEnv.Script(sc, "svc.sh", "trap 'exit 0' INT\nwhile true; do sleep 0.1; done");
        const string name = "RENROTEC.Service.t1";
        try
        {
            Assert.False(IsInstalled(name));
            Assert.True(Install(name, exe, "RENROTEC [T1] Service", "RENROTEC service instance for model 'T1'.").IsSuccess);
            // Installing a second time under the same name fails.
            Assert.True(Install(name, exe, "again", "").IsFailed);
            Assert.Equal(EW_ServiceState.Stopped, GetState(name));
            // The sc script keeps a .svc file per service in its folder, and the description
            // passed to Install has to land there.
            Assert.Contains("description=RENROTEC service instance for model 'T1'.", File.ReadAllText(Path.Combine(sc, name + ".svc")));

            Assert.True(StartWait(name, 5).IsSuccess);
            Assert.True(IsRunning(name));
            // Starting a running service fails, just as stopping a stopped one does below.
            Assert.True(Start(name).IsFailed);
            Assert.True(StopWait(name, 5).IsSuccess);
            Assert.Equal(EW_ServiceState.Stopped, GetState(name));
            Assert.True(Stop(name).IsFailed);

            Assert.True(StartWait(name, 5).IsSuccess);
            // Uninstalling while the service runs succeeds, and a second uninstall of the now
            // missing service fails.
            Assert.True(UninstallWait(name, true, 5).IsSuccess);
            Assert.False(IsInstalled(name));
            Assert.True(UninstallWait(name, true, 1).IsFailed);
        }
        finally
        {
            TestEnv.KillService(sc, name);
        }
    }

    /// <summary>Lays out an installation folder: the uninstaller with its assemblies, service files and their configs.</summary>
    private static string LayOut(params string[] services)
    {
        var dir = TestEnv.NewTempDir();
        // Copies the test output's assemblies and the uninstaller so it can run from the new
        // folder.
        foreach (var f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
        {
            if (f.EndsWith(".dll") || f.EndsWith("RENROTEC.ServiceUninstaller.exe"))
            {
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            }
        }
        Directory.CreateDirectory(Path.Combine(dir, "Gateway"));
        foreach (var s in services)
        {
            File.WriteAllText(Path.Combine(dir, s + ".exe"), "service");
            File.WriteAllText(Path.Combine(dir, "Gateway", s + ".xml"), "<Gateway/>");
        }
        // Other.xml belongs to no service and must survive an uninstall.
        File.WriteAllText(Path.Combine(dir, "Gateway", "Other.xml"), "<Gateway/>");
        return dir;
    }

    /// <summary>
    /// Runs the uninstaller under mono with the layout as working folder, allows it 60 seconds and
    /// returns its exit code.
    /// </summary>
    private static int RunUninstaller(string dir)
    {
        var psi = new ProcessStartInfo("mono", Path.Combine(dir, "RENROTEC.ServiceUninstaller.exe")) { WorkingDirectory = dir, UseShellExecute = false };
        using var p = Process.Start(psi)!;
        Assert.True(p.WaitForExit(60000));
        return p.ExitCode;
    }

    [Fact]
    public void Uninstaller_RemovesEveryServiceAndItsFiles()
    {
        TestEnv.UseScStub();
        // Three services are laid out but only two are installed, so the Gone service has files
        // and no registration; its files must be removed as well.
        var dir = LayOut("RENROTEC.Service.CT1.aa", "RENROTEC.Service.CT2.bb", "RENROTEC.Service.Gone.cc");
        Assert.True(Install("RENROTEC.Service.CT1.aa", Path.Combine(dir, "RENROTEC.Service.CT1.aa.exe"), "CT1", "").IsSuccess);
        Assert.True(Install("RENROTEC.Service.CT2.bb", Path.Combine(dir, "RENROTEC.Service.CT2.bb.exe"), "CT2", "").IsSuccess);

        Assert.Equal(0, RunUninstaller(dir));

        Assert.False(IsInstalled("RENROTEC.Service.CT1.aa"));
        Assert.False(IsInstalled("RENROTEC.Service.CT2.bb"));
        Assert.Empty(Directory.GetFiles(dir, "RENROTEC.Service.*.exe"));
        // Only the config that belongs to no service remains in Gateway, and the uninstaller
        // itself stays in place.
        Assert.Equal(new[] { "Other.xml" }, Directory.GetFiles(Path.Combine(dir, "Gateway")).Select(Path.GetFileName));
        Assert.True(File.Exists(Path.Combine(dir, "RENROTEC.ServiceUninstaller.exe")));
    }

    [Fact]
    public void Uninstaller_ServiceThatWontStop_ReturnsMinusOneAndKeepsItsFiles()
    {
        var sc = TestEnv.UseScStub();
        const string name = "RENROTEC.Service.Stuck.dd";
        var dir = LayOut(name);
        // trap '' INT ignores INT and exec replaces the shell with sleep, so this service does not
        // end when asked to stop.
        var stuck = TestEnv.Script(dir, "stuck.sh", "trap '' INT\nexec sleep 30");
        try
        {
            Assert.True(Install(name, stuck, "Stuck", "").IsSuccess);
            Assert.True(StartWait(name, 5).IsSuccess);

            // An exit code of -1 shows up as 255 once the platform keeps only the low byte; the
            // stuck service then stays installed and keeps its files.
            Assert.Equal(255, RunUninstaller(dir));

            Assert.True(IsInstalled(name));
            Assert.True(File.Exists(Path.Combine(dir, name + ".exe")));
            Assert.True(File.Exists(Path.Combine(dir, "Gateway", name + ".xml")));
        }
        finally
        {
            TestEnv.KillService(sc, name);
        }
    }
}
