using System.Runtime.CompilerServices;

namespace Modality.Tests;

internal static class MagickFirst
{
    // Magick.Native carries its own GLib: it must be loaded before libgdiplus brings the system one.
    [ModuleInitializer]
    internal static void Init() => new ImageMagick.MagickImage().Dispose();
}
