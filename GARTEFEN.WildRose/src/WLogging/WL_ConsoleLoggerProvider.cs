/*
 * Hands out console loggers that all share the one filter given to the provider, so changing its
 * levels affects every logger already created.
 */
using Microsoft.Extensions.Logging;
using System;

namespace GARTEFEN.WildRose.WLogging;

public class WL_ConsoleLoggerProvider : ILoggerProvider
{
    private readonly WL_LoggerFilter _Filter;

    public WL_ConsoleLoggerProvider(WL_LoggerFilter filter = null)
    {
        _Filter = filter;
    }

    public ILogger CreateLogger(string categoryName)
    {
        return new WL_ConsoleLogger(categoryName, _Filter);
    }

    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}
