/*
 * Appends each enabled log entry as a timestamped line to a text file named from a prefix and the
 * current local date, so output moves to a new file when the date changes. One lock shared by all
 * instances serializes the path lookup and the append.
 */
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using GARTEFEN.WildRose.WClass;

namespace GARTEFEN.WildRose.WLogging;

public class WL_FileLogger : ILogger
{
    /// <summary>
    /// Static, so loggers of every category in this process take turns appending, even when they
    /// write to the same file.
    /// </summary>
    private static readonly object _lock = new();

    private readonly string _Category;
    private readonly string _Directory;
    private readonly string _Prefix;
    private readonly WL_LoggerFilter _Filter;

    public WL_FileLogger(string category, string directory, string prefix, WL_LoggerFilter filter = null)
    {
        _Category = category;
        _Directory = directory;
        _Prefix = prefix;
        _Filter = filter;
    }

    public IDisposable BeginScope<TState>(TState state)
    {
        return null;
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        return _Filter?.IsEnabled(logLevel) ?? true;
    }

    public void Log<TState>(
        LogLevel logLevel,
        EventId eventId,
        TState state,
        Exception exception,
        Func<TState, Exception, string> formatter)
    {
        if (!IsEnabled(logLevel))
        {
            return;
        }

        var line = string.IsNullOrEmpty(_Category)
            ? $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{logLevel}] {formatter(state, exception)}"
            : $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{logLevel}] [{_Category}] {formatter(state, exception)}";

        lock (_lock)
        {
            var filePath = GetRollingLogFilePath();
            WC_Func.EnsureFilePath(filePath);
            File.AppendAllText(filePath, line + Environment.NewLine);
        }
    }

    private string GetRollingLogFilePath()
    {
        // Prefix "app" gives "app_", then the year, month and day as eight digits, then ".log".
        var fileName = $"{_Prefix}_{DateTime.Now:yyyyMMdd}.log";
        return WC_Func.MakePath(_Directory, fileName);
    }
}
