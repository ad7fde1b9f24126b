using System.Runtime.CompilerServices;

namespace Share.Tests;

/// <summary>Temp folders and the sc stand-in (stubs/sc first on PATH, its services in a folder of the test's own).</summary>
internal static class TestEnv
{
    public static string RepoRoot([CallerFilePath] string file = "") => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file)!, "..", ".."));

    private static readonly List<string> _TempDirs = new();

    static TestEnv()
    {
        EventHandler clean = (_, _) => _TempDirs.ForEach(d => { try { Directory.Delete(d, true); } catch { } });
        AppDomain.CurrentDomain.ProcessExit += clean;
        AppDomain.CurrentDomain.DomainUnload += clean;
    }

    public static string NewTempDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "share_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        lock (_TempDirs) _TempDirs.Add(dir);
        return dir;
    }

    /// <summary>Points the sc stand-in at a fresh service folder and returns it.</summary>
    public static string UseScStub()
    {
        var sc = Path.Combine(RepoRoot(), "stubs", "sc");
        var path = Environment.GetEnvironmentVariable("PATH") ?? "";
        if (!path.StartsWith(sc + Path.PathSeparator))
        {
            Environment.SetEnvironmentVariable("PATH", sc + Path.PathSeparator + path);
        }
        var dir = NewTempDir();
        Environment.SetEnvironmentVariable("SC_STUB_DIR", dir);
        return dir;
    }

    /// <summary>Kills what the sc stand-in started for a service, if it still runs.</summary>
    public static void KillService(string scDir, string name)
    {
        var pidFile = Path.Combine(scDir, name + ".pid");
        if (File.Exists(pidFile))
        {
            try { System.Diagnostics.Process.GetProcessById(int.Parse(File.ReadAllText(pidFile).Trim())).Kill(); } catch { }
        }
    }

    public static string Script(string dir, string name, string body)
    {
        var path = Path.Combine(dir, name);
        File.WriteAllText(path, "#!/bin/bash\n" + body + "\n");
        System.Diagnostics.Process.Start("chmod", $"+x \"{path}\"")!.WaitForExit();
        return path;
    }
}
