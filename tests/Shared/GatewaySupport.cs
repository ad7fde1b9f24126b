/*
 * Shared helpers for gateway tests. LogSink gathers every formatted log line in a thread-safe
 * queue, and Util gives free ports, polling, process runs and recursive file lookup. The assembly
 * attribute runs the tests in this assembly one at a time.
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestShared;

/// <summary>
/// Keeps every log line, so tests can look for the messages the gateway writes.
/// </summary>
internal sealed class LogSink : ILoggerProvider, ILogger
{
    public readonly ConcurrentQueue<string> Lines = new();

    /// <summary>
    /// Every category gets this same sink, and IsEnabled is true for all levels, so nothing is
    /// filtered out.
    /// </summary>
    public ILogger CreateLogger(string categoryName) => this;
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;
    public bool IsEnabled(LogLevel logLevel) => true;
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        => Lines.Enqueue($"[{logLevel}] {formatter(state, exception)} {exception?.Message}");
    public void Dispose() { }
    public override string ToString() => string.Join("\n", Lines);
}

internal static class Util
{
    public static int FreePort()
    {
        TcpListener l = new(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// Polls until the condition holds or the time is up; returns the last result.
    /// </summary>
    public static bool WaitFor(Func<bool> condition, int seconds = 60)
    {
        // Checks every 250 ms; after time runs out one more check is made, so a condition that
        // came true during the last sleep still counts.
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.Elapsed.TotalSeconds < seconds)
        {
            if (condition()) return true;
            Thread.Sleep(250);
        }
        return condition();
    }

    public static string Run(string file, string args)
    {
        ProcessStartInfo psi = new(file, args) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        using Process p = Process.Start(psi)!;
        string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    public static string[] Files(string folder, string pattern)
        => Directory.Exists(folder) ? Directory.GetFiles(folder, pattern, SearchOption.AllDirectories) : [];
}
