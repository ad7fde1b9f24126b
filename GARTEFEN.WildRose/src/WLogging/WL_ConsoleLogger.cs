/*
 * Writes each enabled log entry to standard output as a single line, tagged with the level and,
 * when the category is non-empty, the category name.
 */
using Microsoft.Extensions.Logging;
using System;

namespace GARTEFEN.WildRose.WLogging;

public class WL_ConsoleLogger : ILogger
{
    private readonly string _Category;
    private readonly WL_LoggerFilter _Filter;

    public WL_ConsoleLogger(string category, WL_LoggerFilter filter = null)
    {
        _Category = category;
        _Filter = filter;
    }

    public IDisposable BeginScope<TState>(TState state)
    {
        return null;
    }

    public bool IsEnabled(LogLevel logLevel)
    {
        // With no filter, every level is enabled.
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

        // A Warning in category "Db" prints as "[Warning] [Db] text"; an empty category drops the
        // second bracket.
        Console.WriteLine(string.IsNullOrEmpty(_Category)
            ? $"[{logLevel}] {formatter(state, exception)}"
            : $"[{logLevel}] [{_Category}] {formatter(state, exception)}");
    }
}
