/*
 * Carries an operation's outcome as a success flag plus an optional exception, with factories that
 * wrap each failure kind in a matching exception type.
 */
using System;
using System.IO;

namespace GARTEFEN.WildRose.WClass;

public class WC_Result
{
    public WC_Result(bool success, Exception? error = null)
    {
        IsSuccess = success;
        Error = error;
    }

    public bool IsSuccess { get; }
    public bool IsFailed => !IsSuccess;
    public Exception? Error { get; }
    /// <summary>
    /// Empty when no exception is stored, as for Ok results.
    /// </summary>
    public string ErrorMessage => Error?.Message ?? string.Empty;

    public static WC_Result Ok()
    {
        return new WC_Result(true);
    }

    public static WC_Result Fail(Exception ex)
    {
        return new WC_Result(false, ex);
    }

    public static WC_Result Fail(string msg)
    {
        return new WC_Result(false, new Exception(msg));
    }

    public static WC_Result NotSupport(string? msg = null)
    {
        // A null or empty message is replaced by a fixed default text.
        return !string.IsNullOrEmpty(msg)
            ? new WC_Result(false, new NotSupportedException(msg))
            : new WC_Result(false, new NotSupportedException("Not supported yet."));
    }

    public static WC_Result InvalidData(string? msg = null)
    {
        return new WC_Result(false, new InvalidDataException(msg));
    }
}
