/*
 * Creates a file logger per category; all of them share this provider's directory, prefix and
 * filter, so they append to the same daily file, with writes serialized by the file logger's
 * static lock.
 */
using Microsoft.Extensions.Logging;
using System;

namespace GARTEFEN.WildRose.WLogging;

public class WL_FileLoggerProvider : ILoggerProvider
{
    private readonly string _Directory;
    private readonly string _Prefix;
    private readonly WL_LoggerFilter _Filter;

    public WL_FileLoggerProvider(string directory, string prefix, WL_LoggerFilter filter = null)
    {
        _Directory = directory;
        _Prefix = prefix;
        _Filter = filter;
    }

    public ILogger CreateLogger(string categoryName)
    {
        return new WL_FileLogger(categoryName, _Directory, _Prefix, _Filter);
    }

    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}
