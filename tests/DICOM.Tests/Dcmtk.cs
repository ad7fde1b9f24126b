using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace DICOM.Tests;

/// <summary>dcmtk tools and peers (storescp, wlmscpfs) on free loopback ports, killed on Dispose.</summary>
sealed class Dcmtk : IDisposable
{
    readonly Process _Process;

    Dcmtk(Process process) { _Process = process; }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static string NewFolder()
    {
        var dir = Path.Combine(Path.GetTempPath(), "dicomtests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static Process Start(string tool, string args) => Process.Start(new ProcessStartInfo(tool, args)
    {
        UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
    })!;

    /// <summary>Runs a tool to its end and returns stdout and stderr; a non-zero exit fails the test.</summary>
    public static string Run(string tool, string args)
    {
        using var p = Start(tool, args);
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, $"{tool} {args} failed: {err.Result}");
        return output + err.Result;
    }

    /// <summary>Starts a peer listening on the port and waits until it accepts connections.</summary>
    public static Dcmtk Listen(string tool, string args, int port)
    {
        var peer = new Dcmtk(Start(tool, $"{args} {port}"));
        for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < 10000; Thread.Sleep(100))
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return peer;
            }
            catch (SocketException) { Assert.False(peer._Process.HasExited, $"{tool} exited"); }
        }
        peer.Dispose();
        throw new TimeoutException($"{tool} did not listen on {port}");
    }

    public void Dispose()
    {
        try { if (!_Process.HasExited) _Process.Kill(); _Process.WaitForExit(); }
        catch (InvalidOperationException) { }
        _Process.Dispose();
    }
}
