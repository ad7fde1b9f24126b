using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace System
{
    /// <summary>
    /// ArgumentNullException.ThrowIfNull, which net48 lacks, for every project that uses this
    /// library.
    /// </summary>
    public static class Ext_ArgumentNullException
    {
        extension(ArgumentNullException)
        {
            public static void ThrowIfNull([NotNull] object? argument, [CallerArgumentExpression(nameof(argument))] string? paramName = null)
            {
                if (argument is null) throw new ArgumentNullException(paramName);
            }
        }
    }
}
