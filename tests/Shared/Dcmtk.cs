/*
 * Wraps dcmtk command-line tools for tests. Run executes a tool to its end, Listen starts a
 * long-running peer and returns once its port accepts TCP, and WriteWorklistItem writes a worklist
 * file through dump2dcm. Each Dcmtk instance owns one peer process and kills it on Dispose.
 * FreePort and NewFolder supply loopback ports and temp folders.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace TestShared;

/// <summary>dcmtk tools and peers (storescp, wlmscpfs) on free loopback ports, killed on Dispose.</summary>
internal sealed class Dcmtk : IDisposable
{
    /// <summary>
    /// The peer process; this instance owns it and ends it in Dispose.
    /// </summary>
    readonly Process _Process;

    Dcmtk(Process process) { _Process = process; }

    public static int FreePort()
    {
        // Binding to port 0 lets the system pick a free port, which is read and then released so
        // the peer can bind it.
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
        // stderr is read asynchronously while stdout is read to its end, so a full stderr pipe
        // cannot block the tool.
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        // The failure message carries the tool's stderr.
        Assert.True(p.ExitCode == 0, $"{tool} {args} failed: {err.Result}");
        return output + err.Result;
    }

    /// <summary>Starts a peer listening on the port and waits until it accepts connections.</summary>
    public static Dcmtk Listen(string tool, string args, int port)
    {
        // The port goes in as the tool's last argument.
        var peer = new Dcmtk(Start(tool, $"{args} {port}"));
        // Polls every 100 ms for up to 10 seconds; after each refused connect it checks that the
        // peer is still alive, so a tool that crashes fails the test at once instead of running
        // out the timeout.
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
        // The peer is killed before the timeout is thrown, so it does not outlive the test.
        peer.Dispose();
        throw new TimeoutException($"{tool} did not listen on {port}");
    }

    /// <summary>A worklist item for wlmscpfs, written with dump2dcm.</summary>
    public static void WriteWorklistItem(string folder, string patientId, string patientName, string sex, DateTime date)
    {
        string dump = Path.Combine(folder, patientId + ".dump");
        // The date fills both the study UID suffix and the scheduled date, as yyyyMMdd.
        File.WriteAllText(dump, $"""
            (0008,0005) CS [ISO_IR 100]
            (0008,0050) SH [ACC-{patientId}]
            (0010,0010) PN [{patientName}]
            (0010,0020) LO [{patientId}]
            (0010,0030) DA [19700102]
            (0010,0040) CS [{sex}]
            (0020,000d) UI [1.2.3.4.{date:yyyyMMdd}]
            (0032,1032) PN [Smith^Ann]
            (0032,1033) LO [CARDIO]
            (0032,1060) LO [Resting ECG]
            (0040,1001) SH [RP-{patientId}]
            (0040,0100) SQ
            (fffe,e000) -
            (0008,0060) CS [ECG]
            (0040,0001) AE [WLAE]
            (0040,0002) DA [{date:yyyyMMdd}]
            (0040,0003) TM [093000]
            (0040,0006) PN [Tech^A]
            (0040,0007) LO [ECG 12 lead]
            (0040,0009) SH [SPS1]
            (fffe,e00d) -
            (fffe,e0dd) -
            """);
        // dump2dcm turns the text dump into patientId.wl beside it, and the dump is deleted
        // afterwards.
        Run("dump2dcm", $"\"{dump}\" \"{Path.Combine(folder, patientId + ".wl")}\"");
        File.Delete(dump);
    }

    public void Dispose()
    {
        // Kill throws InvalidOperationException when the process has exited between the check and
        // the call; that case is ignored.
        try { if (!_Process.HasExited) _Process.Kill(); _Process.WaitForExit(); }
        catch (InvalidOperationException) { }
        _Process.Dispose();
    }
}
