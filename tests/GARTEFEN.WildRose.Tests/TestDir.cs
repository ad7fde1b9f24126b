/*
 * Creates a uniquely named folder under the system temp path for one test and deletes it, with
 * everything inside, on Dispose.
 */
using System;
using System.IO;

namespace GARTEFEN.WildRose.Tests;

/// <summary> A fresh temporary folder per test, removed afterwards. </summary>
public sealed class TestDir : IDisposable
{
    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wr001_" + Guid.NewGuid().ToString("N"));

    public TestDir() => Directory.CreateDirectory(Path);

    /// <summary>
    /// Writes text under the folder, creating any subfolders named in name, and can stamp the
    /// last-write time; returns the full path.
    /// </summary>
    public string File(string name, string text = "x", DateTime? written = null)
    {
        string p = System.IO.Path.Combine(Path, name);
        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p)!);
        System.IO.File.WriteAllText(p, text);
        if (written != null) System.IO.File.SetLastWriteTime(p, written.Value);
        return p;
    }

    public void Dispose()
    {
        // Deletion errors are swallowed so cleanup cannot fail a test.
        try { Directory.Delete(Path, true); } catch { }
    }
}
