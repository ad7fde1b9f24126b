/*
 * Passes levels within the inclusive MinLevel to MaxLevel range; the defaults allow Trace through
 * Critical, excluding None.
 */
using Microsoft.Extensions.Logging;

namespace GARTEFEN.WildRose.WLogging;

public class WL_LoggerFilter
{
    public LogLevel MinLevel { get; set; }

    public LogLevel MaxLevel { get; set; } = LogLevel.Critical;

    public bool IsEnabled(LogLevel level)
    {
        return level >= MinLevel && level <= MaxLevel;
    }
}
