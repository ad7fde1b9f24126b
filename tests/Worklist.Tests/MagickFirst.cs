using System.Runtime.CompilerServices;
using GARTEFEN.WildRose.Imaging.Magick;

namespace Worklist.Tests;

internal static class MagickFirst
{
    // Magick.NET's native library must be opened before libgdiplus (see Magick_Native).
    [ModuleInitializer]
    internal static void Init() => Magick_Native.LoadFirst();
}
